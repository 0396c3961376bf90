/*
 * Tracks a six-car race, the selected player car and five AI cars, turning each car's lap count
 * and checkpoint number into one progress score. It ranks the player against the enemies, flags
 * driving the wrong way, and writes position and lap text to UI labels. Start resets the shared
 * static counters, activates the chosen player car, hands it to each AI car and collects the
 * checkpoints. Update runs manageCarLaps before displayPositions because the positions read the
 * lap offsets it sets, and OnGUI then copies the resulting strings to the labels.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using Array = UnityScript.Lang.Array;

[Serializable]
public class carsController_Script : MonoBehaviour
{
    /// <summary>
    /// Reference resolution the GUI is laid out in; OnGUI scales from it to the real screen.
    /// </summary>
    private float originalWidth = 1024f;
    private float originalHeight = 768f;
    private Vector3 scale;
    public GUISkin skin;

    public GameObject[] playerCarArray;
    public GameObject[] enemyCarArray;

    /// <summary>
    /// Holds the five enemy progress scores, which displayPositions rewrites and sorts every frame.
    /// </summary>
    public Array positionArray = new Array();
    /// <summary>
    /// Ordered by SortingGO_Script.SortArray; wrongWayIndication reads entry n-1 for checkpoint
    /// number n, so this order must match the checkpoint numbering.
    /// </summary>
    private GameObject[] checkPointsArray;

    /// <summary>
    /// The static lap and checkpoint counters are shared by every instance and are reset in Start,
    /// so a reloaded race starts from zero.
    /// </summary>
    [NonSerialized]
    public static int player_lapCount;

    [NonSerialized] public static int enemy1_lapCount;

    [NonSerialized] public static int enemy2_lapCount;

    [NonSerialized] public static int enemy3_lapCount;

    [NonSerialized] public static int enemy4_lapCount;

    [NonSerialized] public static int enemy5_lapCount;

    /// <summary>
    /// Lap offsets that manageCarLaps derives from the lap counts; each is added to a checkpoint
    /// number to form a progress score.
    /// </summary>
    public int player_lapCountCheck;

    public int enemy1_lapCountCheck;

    public int enemy2_lapCountCheck;

    public int enemy3_lapCountCheck;

    public int enemy4_lapCountCheck;

    public int enemy5_lapCountCheck;

    [NonSerialized] public static int player_checkPoint;

    [NonSerialized] public static int enemy1_checkPoint;

    [NonSerialized] public static int enemy2_checkPoint;

    [NonSerialized] public static int enemy3_checkPoint;

    [NonSerialized] public static int enemy4_checkPoint;

    [NonSerialized] public static int enemy5_checkPoint;

    /// <summary>
    /// Player progress score, checkpoint number plus lap offset, compared against positionArray in
    /// displayPositions.
    /// </summary>
    public int player_Postion;

    public int enemy1_Postion;

    public int enemy2_Postion;

    public int enemy3_Postion;

    public int enemy4_Postion;

    public int enemy5_Postion;

    private string positionText;

    private string lapText;

    private string wrongWayText;

    public GUIStyle randomTextStyle;

    public GUIStyle speedTextStyle;

    /// <summary>
    /// Copy of the static player checkpoint, refreshed each Update.
    /// </summary>
    public int playerCP;

    public Text laps;

    public Text position;

    public virtual void Start()
    {
        player_lapCount = 0;
        enemy1_lapCount = 0;
        enemy2_lapCount = 0;
        enemy3_lapCount = 0;
        enemy4_lapCount = 0;
        enemy5_lapCount = 0;
        player_lapCountCheck = 0;
        enemy1_lapCountCheck = 0;
        enemy2_lapCountCheck = 0;
        enemy3_lapCountCheck = 0;
        enemy4_lapCountCheck = 0;
        enemy5_lapCountCheck = 0;
        player_checkPoint = 0;
        enemy1_checkPoint = 0;
        enemy2_checkPoint = 0;
        enemy3_checkPoint = 0;
        enemy4_checkPoint = 0;
        enemy5_checkPoint = 0;
        player_Postion = 0;
        enemy1_Postion = 0;
        enemy2_Postion = 0;
        enemy3_Postion = 0;
        enemy4_Postion = 0;
        enemy5_Postion = 0;
        // SelectedPlayerCar is read as 1-based, so it must lie between 1 and the array length; a
        // missing key reads 0 and gives index -1.
        playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1].SetActive(true);
        // Each named AI car must exist and be active, since GameObject.Find returns null otherwise
        // and the chained call then throws.
        GameObject.Find("Enemy_AICar01").GetComponent("AI_Script1")
            .SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        GameObject.Find("Enemy_AICar02").GetComponent("AI_Script")
            .SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        GameObject.Find("Enemy_AICar03").GetComponent("AI_Script2")
            .SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        GameObject.Find("Enemy_AICar04").GetComponent("AI_Script3")
            .SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        GameObject.Find("Enemy_AICar05").GetComponent("AI_Script3")
            .SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        // Only active objects tagged checkPoints are found, and the array is then replaced by its
        // sorted form.
        checkPointsArray = GameObject.FindGameObjectsWithTag("checkPoints");
        checkPointsArray = SortingGO_Script.SortArray(checkPointsArray);
    }

    public virtual void Update()
    {
        playerCP = player_checkPoint;
        manageCarLaps();
        displayPositions();
        displayLaps();
        wrongWayIndication();
    }

    public virtual void manageCarLaps()
    {
        // Each lap is worth 1200, so a car one lap ahead outranks any checkpoint count below 1200;
        // a lap count above 4 leaves the last offset in place.
        if (player_lapCount == 0)
            player_lapCountCheck = 0;
        else if (player_lapCount == 1)
            player_lapCountCheck = 1200;
        else if (player_lapCount == 2)
            player_lapCountCheck = 2400;
        else if (player_lapCount == 3)
            player_lapCountCheck = 3600;
        else if (player_lapCount == 4) player_lapCountCheck = 4800;
        if (enemy1_lapCount == 0)
            enemy1_lapCountCheck = 0;
        else if (enemy1_lapCount == 1)
            enemy1_lapCountCheck = 1200;
        else if (enemy1_lapCount == 2)
            enemy1_lapCountCheck = 2400;
        else if (enemy1_lapCount == 3)
            enemy1_lapCountCheck = 3600;
        else if (enemy1_lapCount == 4) enemy1_lapCountCheck = 4800;
        if (enemy2_lapCount == 0)
            enemy2_lapCountCheck = 0;
        else if (enemy2_lapCount == 1)
            enemy2_lapCountCheck = 1200;
        else if (enemy2_lapCount == 2)
            enemy2_lapCountCheck = 2400;
        else if (enemy2_lapCount == 3)
            enemy2_lapCountCheck = 3600;
        else if (enemy2_lapCount == 4) enemy2_lapCountCheck = 4800;
        if (enemy3_lapCount == 0)
            enemy3_lapCountCheck = 0;
        else if (enemy3_lapCount == 1)
            enemy3_lapCountCheck = 1200;
        else if (enemy3_lapCount == 2)
            enemy3_lapCountCheck = 2400;
        else if (enemy3_lapCount == 3)
            enemy3_lapCountCheck = 3600;
        else if (enemy3_lapCount == 4) enemy3_lapCountCheck = 4800;
        if (enemy4_lapCount == 0)
            enemy4_lapCountCheck = 0;
        else if (enemy4_lapCount == 1)
            enemy4_lapCountCheck = 1200;
        else if (enemy4_lapCount == 2)
            enemy4_lapCountCheck = 2400;
        else if (enemy4_lapCount == 3)
            enemy4_lapCountCheck = 3600;
        else if (enemy4_lapCount == 4) enemy4_lapCountCheck = 4800;
        if (enemy5_lapCount == 0)
            enemy5_lapCountCheck = 0;
        else if (enemy5_lapCount == 1)
            enemy5_lapCountCheck = 1200;
        else if (enemy5_lapCount == 2)
            enemy5_lapCountCheck = 2400;
        else if (enemy5_lapCount == 3)
            enemy5_lapCountCheck = 3600;
        else if (enemy5_lapCount == 4) enemy5_lapCountCheck = 4800;
    }

    public virtual void displayLaps()
    {
        // Shows the player's lap count against a fixed total of 2, such as 1/2.
        lapText = player_lapCount + "/" + 2;
    }

    public virtual void displayPositions()
    {
        player_Postion = player_checkPoint + player_lapCountCheck;
        positionArray[0] = enemy1_checkPoint + enemy1_lapCountCheck;
        positionArray[1] = enemy2_checkPoint + enemy2_lapCountCheck;
        positionArray[2] = enemy3_checkPoint + enemy3_lapCountCheck;
        positionArray[3] = enemy4_checkPoint + enemy4_lapCountCheck;
        positionArray[4] = enemy5_checkPoint + enemy5_lapCountCheck;
        // Index 4 is taken as the leading enemy, which relies on sort putting the highest score
        // last.
        positionArray.sort();
        var enemyPosition1 = RuntimeServices.UnboxInt32(positionArray[4]);
        var enemyPosition2 = RuntimeServices.UnboxInt32(positionArray[3]);
        var enemyPosition3 = RuntimeServices.UnboxInt32(positionArray[2]);
        var enemyPosition4 = RuntimeServices.UnboxInt32(positionArray[1]);
        var enemyPosition5 = RuntimeServices.UnboxInt32(positionArray[0]);
        // The comparisons are strict, so when the player's score equals an enemy's no branch
        // matches and positionText keeps its previous value. Example: a player at 1215 against
        // sorted enemies 10, 40, 900, 1210, 1300 is below 1300 and above 1210, which gives 2/6.
        if (player_Postion > enemyPosition1)
        {
            positionText = "1/6";
            // The rank is also written to PlayerPrefs on every frame that decides it.
            PlayerPrefs.SetInt("PlayerPosition", 1);
        }

        if (player_Postion < enemyPosition1 && player_Postion > enemyPosition2)
        {
            positionText = "2/6";
            PlayerPrefs.SetInt("PlayerPosition", 2);
        }

        if (player_Postion < enemyPosition2 && player_Postion > enemyPosition3)
        {
            positionText = "3/6";
            PlayerPrefs.SetInt("PlayerPosition", 3);
        }

        if (player_Postion < enemyPosition3 && player_Postion > enemyPosition4)
        {
            positionText = "4/6";
            PlayerPrefs.SetInt("PlayerPosition", 4);
        }

        if (player_Postion < enemyPosition4 && player_Postion > enemyPosition5)
        {
            positionText = "5/6";
            PlayerPrefs.SetInt("PlayerPosition", 5);
        }

        if (player_Postion < enemyPosition5)
        {
            positionText = "6/6";
            PlayerPrefs.SetInt("PlayerPosition", 6);
        }
    }

    public virtual void wrongWayIndication()
    {
        // Compares the forward axis of the last passed checkpoint with the player car's; a
        // negative dot product means the car points more than 90 degrees away from it. Before the
        // first checkpoint nothing is shown.
        if (player_checkPoint > 0 && !(Vector3.Dot(checkPointsArray[player_checkPoint - 1].transform.forward,
                playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1].transform.forward) >= 0))
            wrongWayText = "Wrong Way";
        else
            wrongWayText = string.Empty;
    }

    public virtual void OnGUI()
    {
        // Example: a 2048 by 1536 screen gives a scale of 2 on both axes, so the label rect at
        // 380,160 lands at 760,320.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        var oldMatrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin = skin;
        // These font sizes are set on the assigned skin object itself.
        GUI.skin.button.fontSize = 30;
        GUI.skin.label.fontSize = 40;
        GUI.Label(new Rect(380, 160, 300, 50), wrongWayText, randomTextStyle);
        // While paused, the labels keep their last text.
        if (!PauseController_Script.paused)
        {
            position.text = positionText;
            laps.text = lapText;
        }

        // Restoring the matrix keeps the scaling from reaching other OnGUI code.
        GUI.matrix = oldMatrix;
    }
}
