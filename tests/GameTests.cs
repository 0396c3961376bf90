/*
 * Each test boots the game from a temporary PlayerPrefs file, drives it with the host's text
 * commands, and checks active objects, UI text, log output and the saved prefs. Boot must run
 * before Run or any lookup. Race is Boot plus loading the first gameplay scene with a chosen car.
 * The game keeps state in statics shared across tests, such as the Engine, the garage counter and
 * the control flags, so the assembly attribute turns off parallel runs and some tests reset a
 * static before they start.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example host does, from saved PlayerPrefs lines ("type key
/// value"), and drives it with the host's commands.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Path of the temporary prefs file written by the last Boot; tests read it back to check what
	/// the game saved.
	/// </summary>
	string prefsFile;

	string Boot(string prefs = "", string ip = "127.0.0.1", bool refuseSignIn = false)
	{
		prefsFile = Path.GetTempFileName();
		File.WriteAllText(prefsFile, prefs.Replace(';', '\n'));
		// Resets the engine onto the new file before the ip and sign-in flag are set, so nothing
		// from the previous test is carried over.
		Engine.Reset(prefsFile);
		Engine.ipAddress = ip;
		PlayGamesPlatform.refuseSignIn = refuseSignIn;
		return Host.Start();
	}

	/// <summary>
	/// Runs each command in order and joins their outputs, so one Contains check covers a whole
	/// sequence.
	/// </summary>
	static string Run(params string[] commands) { return string.Concat(commands.Select(Host.Run)); }
	/// <summary>
	/// Relies on UnityEngine.Object's implicit bool conversion: false when Find returns null. Tests
	/// use this to treat hidden panels as absent.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Throws if the object is not found, so call it only for objects that are expected to be
	/// active.
	/// </summary>
	static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	static T Find<T>() where T : Component { return (T)Object.FindObjectOfType(typeof(T)); }
	static PlayerCar_Script Car() { return Find<PlayerCar_Script>(); }
	/// <summary>
	/// Passes when the distance is under 0.01. On failure the message shows the actual x, y and z.
	/// </summary>
	static void Near(float x, float y, float z, Vector3 v) { Assert.True((new Vector3(x, y, z) - v).magnitude < 0.01f, v.x + " " + v.y + " " + v.z); }

	/// <summary>
	/// Extra prefs come after the defaults, and a later line for the same key wins: Race("int
	/// SelectedPlayerCar 2") gives PlayerCar2.
	/// </summary>
	void Race(string prefs = "")
	{
		Boot("int LevelNumer 1;int SelectedPlayerCar 1;" + prefs);
		Run("load gamePlayScene 1");
	}

	[Fact]
	public void MainMenuStartSignsInAndShowsBestTimes()
	{
		// Best times show as minutes:seconds:hundredths, so 125.5 becomes "2:05:50" and 61.25
		// becomes "1:01:25". Levels with no saved time show "0:00:00".
		Boot("float temp11 125.5;float temp41 61.25");
		// With sign-in allowed, startup authenticates and saves the status string to prefs.
		Assert.Contains("string Status Authenticated", File.ReadAllText(prefsFile));
		Assert.True(Active("menuPanel"));
		Assert.False(Active("quitPanel") || Active("highscorePanel"));
		Assert.Equal(new[] { "2:05:50", "0:00:00", "0:00:00", "1:01:25" }, new[] { 1, 2, 3, 4 }.Select(i => TextOf("scoretextlevel" + i)));
	}

	[Fact]
	public void MainMenuPanelsOpenAndClose()
	{
		Boot();
		// Escape on the main menu swaps the menu panel for the quit panel. QuitNo brings the menu
		// back.
		Run("key Escape");
		Assert.True(Active("quitPanel") && !Active("menuPanel"));
		Run("QuitNo", "openwinpanel");
		Assert.True(Active("menuPanel") && Active("highscorePanel") && !Active("quitPanel"));
		Run("closewinpanel");
		Assert.False(Active("highscorePanel"));
		Run("key Escape", "QuitYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MainMenuLinksOpenScenesAndStores()
	{
		Boot();
		Assert.Contains("log: Play buttonSound", Run("HelpB"));
		Assert.Contains("log: OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio", Run("MoreB"));
		Assert.Contains("log: OpenURL https://play.google.com/store/apps/details?id=", Run("RateB"));
		string options = Run("OptionsB");
		Assert.Contains("log: Play buttonSound", options);
		Assert.Equal("settingsSoundMenu", Engine.scene);
		Run("BackB", "RaceB");
		Assert.Equal("carGarageScene", Engine.scene);
	}

	[Fact]
	public void ShareSendsBestTimeToAndroidPlugin()
	{
		// A best time of 83.5 is shared as "1:23:50" in the message passed to the Android share
		// call.
		Boot("float temp21 83.5");
		string shared = Run("openwinpanel", "Share2");
		Assert.Contains("log: Android com.myplugin.test.ShareClass.ShareOnClick(Play ", shared);
		Assert.Contains(" with me and my bestscore in ARABIAN NIGHTS is 1:23:50\nhttps://play.google.com/store/apps/details?id=", shared);
	}

	[Fact]
	public void LeaderboardAchievementsAndSignOut()
	{
		Boot();
		Assert.Contains("log: Play Games leaderboards", Run("leaderboardButton"));
		Assert.Contains("log: Play Games achievements", Run("achievementButton"));
		Run("signoutwalakam");
		Assert.False(PlayGamesPlatform.Instance.authenticated);
		Assert.Contains("string Status Logged Out", File.ReadAllText(prefsFile));
	}

	[Fact]
	public void OfflineButtonsReportAndSignInFailureIsSaved()
	{
		// Splitting on the message gives one more piece than the number of matches, so 3 means
		// each of the three buttons reported it and none reached Play Games.
		Boot("", "0.0.0.0", true);
		Assert.Contains("string Status Unauthenticated", File.ReadAllText(prefsFile));
		string shown = Run("leaderboardButton", "achievementButton", "signoutwalakam");
		Assert.Equal(3, shown.Split("log: Internet Not Working").Length - 1);
		Assert.DoesNotContain("Play Games", shown);
		Assert.Contains("string Status Internet Issue", File.ReadAllText(prefsFile));
	}

	[Fact]
	public void SoundSettingsSaveAndSendVolumes()
	{
		// A saved sound width of 600 sets the slider. The FX slider shows 200 because it has no
		// saved value.
		Boot("int progressBarWidth_Sound 600");
		Run("OptionsB", "frames 1");
		Assert.Equal(600, GameObject.Find("SoundSlider").GetComponent<Slider>().value);
		Assert.Equal(200, GameObject.Find("FXSlider").GetComponent<Slider>().value);
		// After each slider value is set, the matching Inc or Dec command applies it: FX 300 gives
		// a button volume of 0.5, sound 900 gives a music volume of 0.75, and sound 300 saves a
		// width of 300 and a volume of 0.25.
		Run("set FXSlider Slider value 300", "FXProgressInc", "set SoundSlider Slider value 900", "soundProgressInc");
		Assert.Equal(0.5f, StartUpSoundController_Script.buttonSound.volume);
		Assert.Equal(0.75f, GameObject.Find("menuBGMusic").GetComponent<AudioSource>().volume);
		Run("set SoundSlider Slider value 300", "soundProgressDec");
		Assert.Contains("int progressBarWidth_Sound 300", File.ReadAllText(prefsFile));
		Assert.Contains("float soundVolume 0.25", File.ReadAllText(prefsFile));
		Run("BackB");
		Assert.Equal("mainMenuScene", Engine.scene);
	}

	[Fact]
	public void GarageSelectsAnUnlockedCar()
	{
		Boot("int unlock3car 1");
		// carsButtonCounter is static, so it is set to 1 here; otherwise the garage would open on
		// whatever car the last test left.
		GarageController_Script1.carsButtonCounter = 1;
		Assert.DoesNotContain("buybutton", Run("RaceB"));
		// Two Next presses from car 1 reach car 3, which unlock3car makes selectable: select shows
		// and buy is hidden.
		Run("Next", "Next");
		Assert.True(Active("car3panel") && Active("select") && !Active("buybutton") && !Active("car1panel"));
		Run("select");
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Assert.Equal("levelSelectionScene", Engine.scene);
	}

	[Fact]
	public void GarageKeepsLockedCarsAndWraps()
	{
		Boot();
		GarageController_Script1.carsButtonCounter = 1;
		// Back from car 1 wraps to car 6. Because car 6 is locked, calling select directly saves
		// no car and stays in the garage, and Next from 6 wraps to 1.
		Run("RaceB", "Back");
		Assert.Equal(6, GarageController_Script1.carsButtonCounter);
		Assert.True(Active("car6panel") && Active("buybutton") && !Active("select"));
		Find<GarageController_Script1>().select();
		Run("Next");
		Assert.Equal(1, GarageController_Script1.carsButtonCounter);
		Assert.False(PlayerPrefs.HasKey("SelectedPlayerCar"));
		Assert.Equal("carGarageScene", Engine.scene);
	}

	[Fact]
	public void TrackSelectionStartsUnlockedTracksOnly()
	{
		Boot("int Level3Unlocked 1");
		// Next moves to track 2, which is locked, so SelectB only draws the unlock hint and the
		// scene does not change. Track 3 is unlocked by Level3Unlocked.
		Run("load levelSelectionScene", "Next");
		Assert.True(Active("locked2") && Active("UnlockNow"));
		Assert.Contains("gui: Label (350, 340, 300, 500) To Unlock:\n Cross Finish Line atleast 3rd in Level 1", Run("SelectB"));
		Assert.Equal("levelSelectionScene", Engine.scene);
		Run("Next");
		Assert.False(Active("locked3") || Active("UnlockNow"));
		Run("SelectB");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNumer"));
		Assert.Equal("gamePlayScene 3", Engine.scene);
	}

	[Fact]
	public void TrackCarouselWrapsAndGoesBackToGarage()
	{
		Boot();
		// Back from track 1 wraps to track 4. Both Escape and BackB return to the garage.
		Run("load levelSelectionScene", "Back");
		Assert.True(Active("Level4B") && !Active("Level1B"));
		Run("Next");
		Assert.True(Active("Level1B"));
		Run("key Escape");
		Assert.Equal("carGarageScene", Engine.scene);
		Run("load levelSelectionScene", "BackB");
		Assert.Equal("carGarageScene", Engine.scene);
	}

	[Fact]
	public void LoadingOpensTheChosenTrack()
	{
		// The loading scene opens the gameplay scene whose number comes from LevelNumer.
		Boot("int LevelNumer 4;int SelectedPlayerCar 1");
		Run("load loadingScene");
		Assert.Equal("gamePlayScene 4", Engine.scene);
	}

	[Fact]
	public void RaceStandingsFollowLapsAndCheckpoints()
	{
		Race("int SelectedPlayerCar 2");
		Assert.True(Active("PlayerCar2") && !Active("PlayerCar1"));
		Assert.All(Engine.Active<AI_Script>(), ai => Assert.Equal("PlayerCar2", ai.playerCar.name));
		// Setting the player's checkpoint puts the player first. An enemy lap then outranks that
		// checkpoint, giving 2/6, and a player lap restores 1/6.
		Run("set carsController carsController_Script player_checkPoint 1");
		Assert.Equal("1/6", TextOf("position"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerPosition"));
		Run("set carsController carsController_Script enemy1_lapCount 1");
		Assert.Equal("2/6", TextOf("position"));
		Run("set carsController carsController_Script player_lapCount 1");
		Assert.Equal("1/2", TextOf("laps"));
		Assert.Equal("1/6", TextOf("position"));
		// A yaw of 90 does not show the warning, but a yaw of 180 does.
		Assert.DoesNotContain("Wrong Way", Run("set PlayerCar2 Transform eulerAngles 0,90,0"));
		Assert.Contains("Wrong Way", Run("set PlayerCar2 Transform eulerAngles 0,180,0"));
	}

	[Fact]
	public void TiedPlaceKeepsTheLastPositionAndNoWrongWayBeforeFirstCheckpoint()
	{
		Race();
		// Before the first checkpoint, facing backwards shows no warning and the position text is
		// empty or null.
		string start = Run("set PlayerCar1 Transform eulerAngles 0,180,0");
		Assert.DoesNotContain("Wrong Way", start);
		Assert.Equal("", TextOf("position") ?? "");
		// When the player and enemy 3 are level on checkpoints, the player's shown position stays
		// 1/6.
		Run("set carsController carsController_Script player_checkPoint 1", "set carsController carsController_Script enemy3_checkPoint 1");
		Assert.Equal("1/6", TextOf("position"));
	}

	[Fact]
	public void DrivingAfterTheCountdown()
	{
		Race();
		PlayerCar_Script car = Car();
		// During the countdown throttle gives no torque. After 150 frames it gives 600 / 4.31 per
		// front wheel, reverse negates it, and releasing sets torque to 0 with drag 0.05.
		Run("RaceB", "frames 1");
		Assert.Equal(0, car.FrontLeftWheel.motorTorque);
		Run("frames 150", "RaceB");
		Assert.Equal(600 / 4.31f, car.FrontRightWheel.motorTorque);
		Run("SwitchGearRevese", "frames 1");
		Assert.Equal(-600 / 4.31f, car.FrontLeftWheel.motorTorque);
		Run("RaceUp", "frames 1");
		Assert.Equal(0, car.FrontLeftWheel.motorTorque);
		Assert.Equal(0.05f, car.rigidbody.drag);
		// Braking is applied through drag, which rises from 0.05 to 1.
		Run("BrakeB");
		Assert.Equal(1f, car.rigidbody.drag);
		// Full left input gives a steer angle of -10. Front wheels at 800 rpm give gear 1.
		Run("set Input axis Horizontal -1");
		Assert.Equal(-10, car.FrontRightWheel.steerAngle);
		Run("set FrontLeftWheel WheelCollider rpm 800", "set FrontRightWheel WheelCollider rpm 800");
		Assert.Equal(1, car.CurrentGear);
		Run("set PlayerCar1 Rigidbody velocity 0,0,25");
		Assert.Equal("30", TextOf("speed"));
	}

	[Fact]
	public void ResetAndCameraChange()
	{
		Race();
		// After checkpoint 2, reset puts the car at (100, 0, 100) with yaw 180, checked to 3
		// decimal places.
		Run("frames 150", "set carsController carsController_Script player_checkPoint 2", "ResetCarB");
		Near(100, 0, 100, Car().transform.position);
		Assert.Equal(180, Car().transform.eulerAngles.y, 3);
		// The camera cycles through three views: far follow (distance 30, height 8), then the
		// front camera, then back to 16 and 6. At yaw 180 the far view sits 30 along +z and 8 up,
		// so it is at (100, 8, 130).
		Run("ChangeCamera");
		Assert.Equal((30f, 8f), (CameraSmoothFollow_Script.distance, CameraSmoothFollow_Script.height));
		Near(100, 8, 130, GameObject.Find("Main Camera").transform.position);
		Run("ChangeCamera");
		Assert.False(GameObject.Find("Main Camera").camera.enabled);
		Assert.True(GameObject.Find("frontCamera").camera.enabled);
		Run("ChangeCamera");
		Assert.Equal((16f, 6f), (CameraSmoothFollow_Script.distance, CameraSmoothFollow_Script.height));
		Assert.True(GameObject.Find("Main Camera").camera.enabled);
	}

	[Fact]
	public void PauseResumeRestartAndHome()
	{
		Race();
		// Pausing sets timeScale to 0 and swaps the screens. Escape resumes. Restart also restores
		// a timeScale of 1.
		Run("frames 150", "PauseClicked");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("pauseScreen") && !Active("gameScreen"));
		Run("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("gameScreen") && !Active("pauseScreen"));
		Run("key Escape", "RestartClicked");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("gamePlayScene 1", Engine.scene);
		// PauseB then RaceB mutes the effects and car sound, sets the static disableControls and
		// zeroes speedFactor.
		Run("frames 150", "PauseB", "RaceB");
		Assert.Equal((0f, 0f), (SoundController_Script.EVolume, GameObject.Find("carSound").GetComponent<AudioSource>().volume));
		Assert.True(PlayerCar_Script.disableControls);
		Assert.Equal(0, Car().speedFactor);
		Run("PauseClicked", "ResumeClicked");
		Assert.Equal(1, Time.timeScale);
		Run("PauseB", "PauseClicked", "RestartClicked");
		Assert.Equal(1, Time.timeScale);
		Run("PauseB", "PauseClicked");
		// Going home plays the menu music, refills the best-time text without drawing GUI, and
		// restores timeScale and controls, which would otherwise stay static.
		string home = Run("HomeClicked");
		Assert.Contains("log: Play menuBGMusic", home);
		Assert.Contains("text scoretextlevel1: 0:00:00", home);
		Assert.DoesNotContain("gui:", home);
		Assert.Equal("mainMenuScene", Engine.scene);
		Assert.Equal(1, Time.timeScale);
		Assert.False(PlayerCar_Script.disableControls);
	}

	[Fact]
	public void RaceEndPostsTimesAndPaysAFirstFinish()
	{
		// level1check marks level 1 as the finished race. Times are posted as milliseconds with
		// the fraction dropped, so 83.4567 becomes 83456. Level 2's score of 90 is posted as 90000
		// even without a check flag.
		Boot("int level1check 1;float level1score 83.4567;float level2score 90;int unlock2car 1;int unlock5car 1;int unlock6car 1");
		Run("load raceEndScene", "frames 1");
		Assert.Equal(83456, PlayGamesPlatform.Instance.scores["PLAY_GAMES_ID_1"]);
		Assert.Equal(90000, PlayGamesPlatform.Instance.scores["PLAY_GAMES_ID_2"]);
		Assert.Equal(100, PlayGamesPlatform.Instance.achievements["PLAY_GAMES_ID_5"]);
		// Exactly three achievements are reported, with ID_5 at 100.
		Assert.Equal(new[] { "PLAY_GAMES_ID_5", "PLAY_GAMES_ID_8", "PLAY_GAMES_ID_9" }, PlayGamesPlatform.Instance.achievements.Keys.OrderBy(k => k));
		Assert.Equal(83.4567f, PlayerPrefs.GetFloat("temp11"));
		Assert.Equal(500, PlayerPrefs.GetInt("scoremoneylvl1"));
		Assert.True(Active("win1panel") && !Active("win2panel"));
	}

	[Fact]
	public void RaceEndSavesOnlyABetterTime()
	{
		// A finish of 90 does not beat the saved 80, so the best time stays, no win panel shows
		// and no money key is written. A second boot with 70 saves it and shows the panel.
		Boot("int level2check 1;float level2score 90;float temp21 80");
		Run("load raceEndScene", "frames 1");
		Assert.Equal(80, PlayerPrefs.GetFloat("temp21"));
		Assert.False(Active("win2panel") || PlayerPrefs.HasKey("scoremoneylvl2"));
		Boot("int level2check 1;float level2score 70;float temp21 80");
		Run("load raceEndScene", "frames 1");
		Assert.True(Active("win2panel"));
		Assert.Contains("float temp21 70", File.ReadAllText(prefsFile));
	}

	[Fact]
	public void CrossMarketBannerShowsAfterTwoSecondsAndOpensItsLink()
	{
		// Hide is called before Boot because this test depends on the frame when the banner first
		// appears.
		CrossMarket.Hide();
		Boot("int crossmarketNum 3");
		// Nothing shows for 50 frames, and the banner is drawn on the next run. Showing it lowers
		// crossmarketNum from 3 to 2, and clicking it lowers it to 1.
		Assert.DoesNotContain("Get it Now", Run("frames 50"));
		Assert.Contains("gui: Button (0, 0, 153.6, 153.6) texture socershoot", Run("frames 51"));
		Assert.Equal(2, PlayerPrefs.GetInt("crossmarketNum"));
		Assert.Contains("log: OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.socershoot", Run("click 50 50"));
		Assert.Equal(1, PlayerPrefs.GetInt("crossmarketNum"));
	}

	[Fact]
	public void MoreGamesBackButtonOpensTheMenu()
	{
		Boot();
		// A click at x 50 leaves the scene. Only the click at x 150 returns to the menu.
		Run("load moreGamesScene", "click 50 700");
		Assert.Equal("moreGamesScene", Engine.scene);
		Run("click 150 700");
		Assert.Equal("mainMenuScene", Engine.scene);
	}

	[Fact]
	public void SceneryFollowsThePlayerAndMoves()
	{
		Race();
		Transform clouds = GameObject.Find("Clouds").transform;
		float turned = clouds.eulerAngles.y;
		// The clouds move to the player's new position. Their yaw grows by 50 * 5 * Engine.step
		// over these frames, and the water's x offset stays at half of Time.time.
		Run("set PlayerCar1 Transform position 30,0,40", "frames 49");
		Near(30, 0, 40, clouds.position);
		Assert.Equal(turned + 50 * 5 * Engine.step, clouds.eulerAngles.y, 2);
		Assert.Equal(Time.time * 0.5f, GameObject.Find("Water").GetComponent<Renderer>().material.mainTextureOffset.x, 4);
		Transform spectator = GameObject.Find("Spectator").transform;
		Vector3 toCar = (new Vector3(30, 0, 40) - spectator.position).normalized;
		// A dot product above 0.99 means the spectator is facing the car almost exactly.
		Assert.True(Vector3.Dot(spectator.forward, toCar) > 0.99f);
	}

	[Fact]
	public void CollisionRaisesTheGarageTargetFlag()
	{
		Race();
		// The flag is static, so it is cleared first. Frames without contact leave it false, and
		// moving the car to (-20, 0, 0) raises it within that one command.
		GarageTarget2Controller_Script1.setTriggerOFF = false;
		Run("frames 5");
		Assert.False(GarageTarget2Controller_Script1.setTriggerOFF);
		Run("set PlayerCar1 Transform position -20,0,0");
		Assert.True(GarageTarget2Controller_Script1.setTriggerOFF);
	}
}
