/*
 * Drives a level-select screen where one entry of levelButts is shown at a time, chosen by
 * selectCount, which Next and Back step through with wraparound. Lock state for levels 2–4 is kept
 * in the PlayerPrefs keys Level2Unlocked to Level4Unlocked, and a value of 1 means playable.
 * UpdateSelection reads the key for the current index, then toggles the lock overlay, the
 * unlockNow object and a popup flag. OnGUI draws the popup for whichever flag is set. Choosing a
 * level stores its number under LevelNumer and loads the loading scene, which reads that key back.
 */
using UnityEngine;

[System.Serializable]
public class LevelController_Script : MonoBehaviour {

	/// <summary>
	/// Reference resolution the IMGUI popups are laid out in; OnGUI scales it to the real screen.
	/// </summary>
	float originalWidth;
	float originalHeight;
	private Vector3 scale;
	public GUISkin skin;
	int level1_Race = 0;
	int level2_Race = 0;
	int level3_Race = 0;
	int level4_Race = 0;

	public bool displayPopUp1 = false;
	public bool displayPopUp2 = false;
	public bool displayPopUp3 = false;
	public Texture popUpBGTexture;

	public GUIStyle labelStyle;
	public GUIStyle crossButtonStyle;

	public GameObject locked2;
	public GameObject locked3;
	public GameObject locked4;

	public GameObject[] levelButts;
	/// <summary>
	/// Index into levelButts of the entry on show; every method indexes the array with it, so it
	/// must stay within 0 to levelButts.Length-1.
	/// </summary>
	public int selectCount;

	public GameObject unlockNow;

	public LevelController_Script ()
	{
		this.originalWidth = 1024;
		this.originalHeight = 768;
	}

	/// <summary>
	/// Advances with wraparound: with four entries and selectCount 3, it goes back to 0. It then
	/// shows only the chosen entry, clears all popup flags and lets UpdateSelection raise the one
	/// for a locked level.
	/// </summary>
	public virtual void Next ()
	{

		if (this.selectCount < this.levelButts.Length - 1) {
			this.selectCount++;
		}
		else {
			this.selectCount = 0;
		}
		int i;
		for (i = 0; i < this.levelButts.Length; i++) {
			this.levelButts [i].SetActive (false);
		}
		this.levelButts [this.selectCount].SetActive (true);
		this.displayPopUp1 = false;
		this.displayPopUp2 = false;
		this.displayPopUp3 = false;
		this.UpdateSelection ();
	}

	/// <summary>
	/// Mirror of Next: from index 0 it wraps to the last entry, e.g. 3 with four entries.
	/// </summary>
	public virtual void Back ()
	{

		if (this.selectCount > 0) {
			this.selectCount--;
		}
		else {
			this.selectCount = this.levelButts.Length - 1;
		}
		int i;
		for (i = 0; i < this.levelButts.Length; i++) {
			this.levelButts [i].SetActive (false);
		}
		this.levelButts [this.selectCount].SetActive (true);
		this.displayPopUp1 = false;
		this.displayPopUp2 = false;
		this.displayPopUp3 = false;
		this.UpdateSelection ();
	}

	/// <summary>
	/// Index 1 checks Level2Unlocked, 2 checks Level3Unlocked and 3 checks Level4Unlocked. A stored
	/// 0, or a missing key since GetInt then returns 0, counts as locked; index 0 only hides
	/// unlockNow.
	/// </summary>
	public virtual void UpdateSelection ()
	{
		switch (this.selectCount) {
		case 1:
			if (PlayerPrefs.GetInt ("Level2Unlocked") == 0) {
				this.displayPopUp1 = true;
				this.unlockNow.SetActive (true);
				this.locked2.SetActive (true);
			}
			else {
				this.unlockNow.SetActive (false);
				this.displayPopUp1 = false;
				this.locked2.SetActive (false);
			}
			break;

		case 2:
			if (PlayerPrefs.GetInt ("Level3Unlocked") == 0) {
				this.displayPopUp2 = true;
				this.unlockNow.SetActive (true);
				this.locked3.SetActive (true);
			}
			else {
				this.unlockNow.SetActive (false);
				this.locked3.SetActive (false);
				this.displayPopUp2 = false;
			}
			break;

		case 3:
			if (PlayerPrefs.GetInt ("Level4Unlocked") == 0) {
				this.displayPopUp3 = true;
				this.unlockNow.SetActive (true);
				this.locked4.SetActive (true);
			}
			else {
				this.unlockNow.SetActive (false);
				this.locked4.SetActive (false);
				this.displayPopUp3 = false;
			}
			break;

		default:
			this.unlockNow.SetActive (false);
			break;
		}
	}

	/// <summary>
	/// Writes 0 for any missing lock key so later reads find an explicit value, then resets the
	/// shown entry and popups before re-evaluating the selection.
	/// </summary>
	public virtual void OnLevelWasLoaded ()
	{
		if (PlayerPrefs.HasKey ("Level2Unlocked")) {
			UnityEngine.Debug.Log ("hasKey");
			this.locked2.SetActive (false);
		}
		else {
			PlayerPrefs.SetInt ("Level2Unlocked", 0);
			this.locked2.SetActive (true);
		}
		if (PlayerPrefs.HasKey ("Level3Unlocked")) {
			this.locked3.SetActive (false);
		}
		else {
			PlayerPrefs.SetInt ("Level3Unlocked", 0);
			this.locked3.SetActive (true);
		}
		if (PlayerPrefs.HasKey ("Level4Unlocked")) {
			this.locked4.SetActive (false);
		}
		else {
			PlayerPrefs.SetInt ("Level4Unlocked", 0);
			this.locked4.SetActive (false);
		}
		int i;
		for (i = 0; i < this.levelButts.Length; i++) {
			this.levelButts [i].SetActive (false);
		}
		this.levelButts [this.selectCount].SetActive (true);
		this.displayPopUp1 = false;
		this.displayPopUp2 = false;
		this.displayPopUp3 = false;
		this.unlockNow.SetActive (false);
		this.UpdateSelection ();
	}

	/// <summary>
	/// Polls PlayerPrefs every frame so overlays and popups follow the stored keys while this
	/// screen is open.
	/// </summary>
	public virtual void Update ()
	{
		this.UpdateSelection ();
	}

	public virtual void OnGUI ()
	{

		// On a 2048x1536 screen both factors are 2, so the label rect at (350,340) lands at
		// (700,680).
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		// Restored after the popups so the scaled matrix does not affect later GUI drawing.
		Matrix4x4 svMat = GUI.matrix;
		GUI.skin = this.skin;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		if (this.displayPopUp1) {
			GUI.DrawTexture (new Rect (0, 180, originalWidth, 384), this.popUpBGTexture);
			GUI.Label (new Rect (350, 340, 300, 500), "To Unlock:\n Cross Finish Line atleast 3rd in Level 1", this.labelStyle);
		}

		if (this.displayPopUp2) {
			GUI.DrawTexture (new Rect (0, 180, originalWidth, 384), this.popUpBGTexture);
			GUI.Label (new Rect (350, 340, 300, 500), "To Unlock:\n Cross Finish Line atleast 2nd in Level 2", this.labelStyle);
		}

		if (this.displayPopUp3) {
			GUI.DrawTexture (new Rect (0, 180, originalWidth, 384), this.popUpBGTexture);
			GUI.Label (new Rect (350, 340, 300, 500), "To Unlock:\n Cross Finish Line 1st in Level 3", this.labelStyle);
		}
		GUI.matrix = svMat;
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel ("carGarageScene");
		}
	}

	/// <summary>
	/// Level 1 has no lock check; the number is stored for LoadingScript to read in the next scene.
	/// </summary>
	public virtual void Level1B ()
	{

		PlayerPrefs.SetInt ("LevelNumer", 1);
		Application.LoadLevel ("loadingScene");
	}

	/// <summary>
	/// While the level 2 popup is showing a press does nothing; otherwise a stored value of exactly
	/// 1 loads the level and any other value raises the popup.
	/// </summary>
	public virtual void Level2B ()
	{

		if (!this.displayPopUp1) {
			if (PlayerPrefs.GetInt ("Level2Unlocked") == 1) {
				PlayerPrefs.SetInt ("LevelNumer", 2);
				Application.LoadLevel ("loadingScene");
			}
			else {
				this.displayPopUp1 = true;
			}
		}
	}

	public virtual void Level3B ()
	{

		if (!this.displayPopUp2) {
			if (PlayerPrefs.GetInt ("Level3Unlocked") == 1) {
				PlayerPrefs.SetInt ("LevelNumer", 3);
				Application.LoadLevel ("loadingScene");
			}
			else {
				this.displayPopUp2 = true;
			}
		}
	}

	public virtual void Level4B ()
	{

		if (!this.displayPopUp3) {
			if (PlayerPrefs.GetInt ("Level4Unlocked") == 1) {
				PlayerPrefs.SetInt ("LevelNumer", 4);
				Application.LoadLevel ("loadingScene");
			}
			else {
				this.displayPopUp3 = true;
			}
		}
	}

	public virtual void UnlockNow ()
	{
	}

	public virtual void BackB ()
	{

		Application.LoadLevel ("carGarageScene");
	}

	/// <summary>
	/// Routes the confirm button to the handler for the current index; indices above 3 do nothing.
	/// </summary>
	public virtual void SelectB ()
	{

		switch (this.selectCount) {
		case 0:
			this.Level1B ();
			break;

		case 1:
			this.Level2B ();
			break;

		case 2:
			this.Level3B ();
			break;

		case 3:
			this.Level4B ();
			break;
		}
	}

	public virtual void Main ()
	{
	}

}
