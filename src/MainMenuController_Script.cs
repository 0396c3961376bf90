/*
 * Runs the main menu. On start it restores time scale, initialises and authenticates the
 * leaderboard manager, and switches to menu music when isFromGamePlay is set. Each frame it turns
 * four best times stored as seconds in PlayerPrefs into text, which the share buttons reuse.
 * Button handlers swap the menu, quit and high-score panels, load scenes, open store pages, and
 * show achievements or leaderboards behind a connectivity check.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MainMenuController_Script : MonoBehaviour {

	public Text scoretextlevel1;
	public Text scoretextlevel2;
	public Text scoretextlevel3;
	public Text scoretextlevel4;
	public int minutes;
	public int seconds;
	public int milliseconds;
	public string niceTime1;
	public string niceTime2;
	public string niceTime3;
	public string niceTime4;

	float originalWidth;
	float originalHeight;
	private Vector3 scale;
	public GUISkin skin;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start clears it after switching the music
	/// so the switch happens once per setting.
	/// </summary>
	[System.NonSerialized]
	public static bool isFromGamePlay = false;
	public StartUpSoundController_Script startUpSoundController;

	public GameObject menuPanel;
	public GameObject quitPanel;
	public GameObject highscorePanel;

	public MainMenuController_Script ()
	{
		this.originalWidth = 1024;
		this.originalHeight = 768;
	}

	public virtual void Start ()
	{

		// Time.timeScale is global and persists across scene loads, so it is reset to normal speed
		// here.
		Time.timeScale = 1;
		LeaderBoardAchievementManager.Instance.Intialize ();
		LeaderBoardAchievementManager.Instance.Authenticate ();
		// Found by type in the loaded scenes; HelpB, OptionsB and the music switch send messages
		// to it.
		this.startUpSoundController = (StartUpSoundController_Script)Object.FindObjectOfType (typeof(StartUpSoundController_Script));
		if (MainMenuController_Script.isFromGamePlay) {
			this.startUpSoundController.SendMessage ("setMenuBGMusic");
			MainMenuController_Script.isFromGamePlay = false;
		}
		this.menuPanel.SetActive (true);
		this.quitPanel.SetActive (false);
		this.highscorePanel.SetActive (false);
	}

	public virtual void Update ()
	{
		// Escape hides the menu and shows the quit confirmation; QuitNo reverses this.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			this.menuPanel.SetActive (false);
			this.quitPanel.SetActive (true);
		}
		// A stored 125.5 gives minutes 2, seconds floor(125.5-120)=5 and third field floor(12550 %
		// 100)=50, formatted as "2:05:50"; the third field holds hundredths, and a missing key
		// reads as 0, giving "0:00:00".
		this.minutes = Mathf.FloorToInt (PlayerPrefs.GetFloat ("temp11") / 60);
		this.seconds = Mathf.FloorToInt (PlayerPrefs.GetFloat ("temp11") - this.minutes * 60);
		this.milliseconds = Mathf.FloorToInt ((PlayerPrefs.GetFloat ("temp11") * 100) % 100);
		this.niceTime1 = System.String.Format ("{0:0}:{1:00}:{2:00}", this.minutes, this.seconds, this.milliseconds);
		this.minutes = Mathf.FloorToInt (PlayerPrefs.GetFloat ("temp21") / 60);
		this.seconds = Mathf.FloorToInt (PlayerPrefs.GetFloat ("temp21") - this.minutes * 60);
		this.milliseconds = Mathf.FloorToInt ((PlayerPrefs.GetFloat ("temp21") * 100) % 100);
		this.niceTime2 = System.String.Format ("{0:0}:{1:00}:{2:00}", this.minutes, this.seconds, this.milliseconds);
		this.minutes = Mathf.FloorToInt (PlayerPrefs.GetFloat ("temp31") / 60);
		this.seconds = Mathf.FloorToInt (PlayerPrefs.GetFloat ("temp31") - this.minutes * 60);
		this.milliseconds = Mathf.FloorToInt ((PlayerPrefs.GetFloat ("temp31") * 100) % 100);
		this.niceTime3 = System.String.Format ("{0:0}:{1:00}:{2:00}", this.minutes, this.seconds, this.milliseconds);
		this.minutes = Mathf.FloorToInt (PlayerPrefs.GetFloat ("temp41") / 60);
		this.seconds = Mathf.FloorToInt (PlayerPrefs.GetFloat ("temp41") - this.minutes * 60);
		this.milliseconds = Mathf.FloorToInt ((PlayerPrefs.GetFloat ("temp41") * 100) % 100);
		this.niceTime4 = System.String.Format ("{0:0}:{1:00}:{2:00}", this.minutes, this.seconds, this.milliseconds);
		this.scoretextlevel1.text = this.niceTime1;
		this.scoretextlevel2.text = this.niceTime2;
		this.scoretextlevel3.text = this.niceTime3;
		this.scoretextlevel4.text = this.niceTime4;
	}

	public virtual void OnGUI ()
	{
	}

	public virtual void MoreB ()
	{

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}

	public virtual void HelpB ()
	{

		this.startUpSoundController.SendMessage ("playButtonSound");
	}

	public virtual void RaceB ()
	{

		Application.LoadLevel ("carGarageScene");
		print ("adshereheyzap");
	}

	public virtual void OptionsB ()
	{

		this.startUpSoundController.SendMessage ("playButtonSound");
		Application.LoadLevel ("settingsSoundMenu");
	}

	public virtual void RateB ()
	{

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.formularacing");
	}

	/// <summary>
	/// Shares the first track's formatted best time with the store link; the text is whatever
	/// Update last computed. Share2 to Share4 do the same for the other tracks.
	/// </summary>
	public virtual void Share1 ()
	{

		//# APP link to stores
		SocialNetworks.ShareURL ("Play Formula Racing ShowDown with me and my bestscore in FAIRY MEADOWS is " + this.niceTime1, "https://play.google.com/store/apps/details?id=com.examplestudio.formularacing");
	}

	public virtual void Share2 ()
	{

		//# APP link to stores
		SocialNetworks.ShareURL ("Play Formula Racing ShowDown with me and my bestscore in ARABIAN NIGHTS is " + this.niceTime2, "https://play.google.com/store/apps/details?id=com.examplestudio.formularacing");
	}

	public virtual void Share3 ()
	{

		//# APP link to stores
		SocialNetworks.ShareURL ("Play Formula Racing ShowDown with me and my bestscore in WINTER ASSAULT is " + this.niceTime3, "https://play.google.com/store/apps/details?id=com.examplestudio.formularacing");
	}

	public virtual void Share4 ()
	{

		//# APP link to stores
		SocialNetworks.ShareURL ("Play Formula Racing ShowDown with me and my bestscore in RYDER'S RING is " + this.niceTime4, "https://play.google.com/store/apps/details?id=com.examplestudio.formularacing");
	}

	public virtual void QuitYes ()
	{

		Application.Quit ();
	}

	public virtual void QuitNo ()
	{

		this.menuPanel.SetActive (true);
		this.quitPanel.SetActive (false);
	}

	public virtual void openwinpanel ()
	{

		this.highscorePanel.SetActive (true);
	}

	public virtual void closewinpanel ()
	{

		this.highscorePanel.SetActive (false);
	}

	/// <summary>
	/// Opens only when CheckInternet passes; otherwise it just logs a line.
	/// </summary>
	public virtual void achievementButton ()
	{

		if (this.CheckInternet ()) {
			LeaderBoardAchievementManager.Instance.ShowAchievements ();
		}
		else {
			print ("Internet Not Working");
		}
	}

	public virtual void leaderboardButton ()
	{

		if (this.CheckInternet ()) {
			LeaderBoardAchievementManager.Instance.ShowLeaderboard ();
		}
		else {
			print ("Internet Not Working");
		}
	}

	/// <summary>
	/// Counts the device as online whenever Unity reports a local IP address other than 0.0.0.0.
	/// </summary>
	public virtual bool CheckInternet ()
	{
		return Network.player.ipAddress != "0.0.0.0";
	}

	/// <summary>
	/// Offline, it stores a status message under the Status key and saves PlayerPrefs at once
	/// instead of signing out.
	/// </summary>
	public virtual void signoutwalakam ()
	{

		if (this.CheckInternet ()) {
			print ("heyhey");
			LeaderBoardAchievementManager.Instance.SignOutLeaderboard ();
		}
		else {
			print ("Internet Not Working");
			PlayerPrefs.SetString ("Status", "Internet Issue");
			PlayerPrefs.Save ();
		}
	}

	public virtual void Main ()
	{
	}

}
