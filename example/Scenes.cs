// The example host's scenes, in the engine's place: each builder creates the objects that a scene's
// scripts look up, by the names and tags they use, with their fields wired as the inspector would.
// Art is blank textures; a button object is named after the method that it calls.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Prefix of the store pages in CrossMarket.links; each link appends a game id to it.
	/// </summary>
	const string Store = "https://play.google.com/store/apps/details?id=com.examplestudio.";

	/// <summary>
	/// Application.LoadLevel only queues a name found in Engine.scenes and logs an error for any
	/// other, so a scene is loadable only once it is registered here.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["mainMenuScene"] = MainMenu;
		Engine.scenes["settingsSoundMenu"] = Settings;
		Engine.scenes["carGarageScene"] = Garage;
		Engine.scenes["levelSelectionScene"] = LevelSelection;
		// These two scenes need only their one script object.
		Engine.scenes["loadingScene"] = () => Add<LoadingScript>("Loading");
		// "gamePlayScene 1" to "gamePlayScene 4" all run the same Race builder, so every level
		// gets the same track.
		for (int i = 1; i <= 4; i++)
			Engine.scenes["gamePlayScene " + i] = Race;
		Engine.scenes["raceEndScene"] = RaceEnd;
		Engine.scenes["moreGamesScene"] = () => Add<MoreGamesController_Script>("MoreGames");
	}

	/// <summary>
	/// A child is active only while its parent is, and on a scene load it is kept or destroyed
	/// along with its root object.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		if (parent) o.transform.parent = parent.transform;
		return o;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>One button per method; a press calls it on the target, or on each target of an array.</summary>
	static GameObject[] Buttons(GameObject parent, object target, params string[] methods)
	{
		// Each button object takes the method's name, which the host's Press looks up. The method
		// is found by public name only when the button is pressed, so a name the target lacks
		// fails then, and Host.Run logs that error.
		return methods.Select(m => {
			Button b = Add<Button>(m, parent);
			// An array target, such as the six player cars, gets the call on every element,
			// including cars that are inactive.
			b.onClick = () => { foreach (object t in target as object[] ?? new[] { target }) t.GetType().GetMethod(m).Invoke(t, null); };
			return b.gameObject;
		}).ToArray();
	}

	/// <summary>
	/// The texture holds only a name, which is what the GUI report prints.
	/// </summary>
	static Texture Blank(string name) { return new Texture { name = name }; }

	/// <summary>The object kept across scenes, with the music and button sound sources.</summary>
	public static void StartUp()
	{
		// The sound sources are children, so they survive scene loads with this object once its
		// Awake calls DontDestroyOnLoad. That Awake runs in the host's first frame, before
		// mainMenuScene is loaded at the end of that frame.
		StartUpSoundController_Script s = Add<StartUpSoundController_Script>("StartUpController");
		s.menuBGMusic = Add<AudioSource>("menuBGMusic", s.gameObject);
		s.gamePlayBGMusic = Add<AudioSource>("gamePlayBGMusic", s.gameObject);
		s.buttonSoundSource = Add<AudioSource>("buttonSound", s.gameObject);
	}

	static void MainMenu()
	{
		MainMenuController_Script m = Add<MainMenuController_Script>("MainMenu");
		m.menuPanel = Obj("menuPanel");
		m.quitPanel = Obj("quitPanel");
		m.highscorePanel = Obj("highscorePanel");
		// The panels are plain objects; a button under a panel can be pressed only while that
		// panel is active.
		Buttons(m.menuPanel, m, "RaceB", "OptionsB", "HelpB", "MoreB", "RateB", "openwinpanel", "achievementButton", "leaderboardButton", "signoutwalakam");
		Buttons(m.quitPanel, m, "QuitYes", "QuitNo");
		Buttons(m.highscorePanel, m, "Share1", "Share2", "Share3", "Share4", "closewinpanel");
		m.scoretextlevel1 = Add<Text>("scoretextlevel1", m.menuPanel);
		m.scoretextlevel2 = Add<Text>("scoretextlevel2", m.menuPanel);
		m.scoretextlevel3 = Add<Text>("scoretextlevel3", m.menuPanel);
		m.scoretextlevel4 = Add<Text>("scoretextlevel4", m.menuPanel);
		CrossMarket c = Add<CrossMarket>("CrossMarket");
		// tex and links are paired by index, so both arrays must stay the same length and in the
		// same order.
		c.tex = new[] { Blank("jumpcarshooter"), Blank("socershoot") };
		c.links = new[] { Store + "jumpcarshooter", Store + "socershoot" };
	}

	static void Settings()
	{
		settingSoundVolumeController_Script s = Add<settingSoundVolumeController_Script>("SettingsController");
		// The host can move these sliders with a command such as "set SoundSlider Slider value
		// 0.5".
		s.sB = Add<Slider>("SoundSlider");
		s.mB = Add<Slider>("FXSlider");
		Buttons(s.gameObject, s, "soundProgressInc", "soundProgressDec", "FXProgressInc", "FXProgressDec", "BackB");
	}

	static void Garage()
	{
		GarageController_Script1 g = Add<GarageController_Script1>("GarageController");
		// carslockingwork sits on the same object as the garage controller.
		carslockingwork l = g.gameObject.AddComponent<carslockingwork>();
		l.car1panel = Obj("car1panel");
		l.car2panel = Obj("car2panel");
		l.car3panel = Obj("car3panel");
		l.car4panel = Obj("car4panel");
		l.car5panel = Obj("car5panel");
		l.car6panel = Obj("car6panel");
		// Index 2 is the "select" button, the third name in the list.
		l.carbutton = Buttons(g.gameObject, g, "Next", "Back", "select")[2];
		l.buybutton = Obj("buybutton");
	}

	static void LevelSelection()
	{
		LevelController_Script l = Add<LevelController_Script>("LevelController");
		l.locked2 = Obj("locked2");
		l.locked3 = Obj("locked3");
		l.locked4 = Obj("locked4");
		// These buttons have no parent, so their active state does not depend on any panel.
		l.unlockNow = Buttons(null, l, "UnlockNow")[0];
		l.levelButts = Buttons(null, l, "Level1B", "Level2B", "Level3B", "Level4B");
		Buttons(l.gameObject, l, "Next", "Back", "SelectB", "BackB");
		l.popUpBGTexture = Blank("popUpBG");
	}

	static void Race()
	{
		PauseController_Script pause = Add<PauseController_Script>("PauseController");
		GameObject game = pause.gameScreen = Obj("gameScreen");
		pause.pauseScreen = Obj("pauseScreen");
		Buttons(pause.pauseScreen, pause, "ResumeClicked", "RestartClicked", "HomeClicked");
		Buttons(game, pause, "PauseClicked", "PauseB");
		carsController_Script c = Add<carsController_Script>("carsController");
		c.laps = Add<Text>("laps", game);
		c.position = Add<Text>("position", game);
		// Car(1) to Car(6) are all inactive; carsController_Script picks the one to show.
		PlayerCar_Script[] cars = Enumerable.Range(1, 6).Select(Car).ToArray();
		c.playerCarArray = cars.Select(p => p.gameObject).ToArray();
		// The pedals are pressed on all six cars at once. Index 0 is RaceB and index 2 is BrakeB,
		// which the loop below hands to each car.
		GameObject[] pedals = Buttons(game, cars, "RaceB", "RaceUp", "BrakeB", "BrakeUp", "SwitchGearRevese", "SwitchGearDrive", "ResetCarB", "ChangeCamera");
		Text speed = Add<Text>("speed", game);
		// All cars share one gear image. The reverse image starts hidden.
		Image gear = Add<Image>("driveImage", game), reverse = Add<Image>("reverseImage", game);
		reverse.gameObject.SetActive(false);
		foreach (PlayerCar_Script p in cars) {
			p.speed = speed;
			p.raceButt = pedals[0].GetComponent<Button>();
			p.brakeButt = pedals[2].GetComponent<Button>();
			p.gearImage = gear;
			p.driveImage = gear.gameObject;
			p.reverseImage = reverse.gameObject;
		}
		// Five enemies with four script types; cars 04 and 05 both use AI_Script3.
		c.enemyCarArray = new[] { Add<AI_Script1>("Enemy_AICar01").gameObject, Add<AI_Script>("Enemy_AICar02").gameObject,
			Add<AI_Script2>("Enemy_AICar03").gameObject, Add<AI_Script3>("Enemy_AICar04").gameObject, Add<AI_Script3>("Enemy_AICar05").gameObject };
		// A square track: checkpoint N faces the way to the next one, and "4" is the start line.
		for (int i = 1; i <= 4; i++) {
			GameObject cp = Obj(i + "");
			cp.tag = "checkPoints";
			// For i = 1, 2, 3, 4 this gives (0,0,100), (100,0,100), (100,0,0) and (0,0,0). The
			// yaws set on the next line are 0, 90, 180 and 270 degrees.
			cp.transform.position = new Vector3(i == 2 || i == 3 ? 100 : 0, 0, i < 3 ? 100 : 0);
			cp.transform.eulerAngles = new Vector3(0, (i - 1) * 90, 0);
		}
		// The follow script finds its target by the "Player" tag, so it has nothing to follow
		// until a car is activated.
		GameObject cam = Obj("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraSmoothFollow_Script>();
		Add<Camera>("frontCamera");
		Add<Timer_Script>("Timer");
		// SoundController_Script sets this AudioSource's volume every Update; without it
		// GetComponent would return null.
		Add<SoundController_Script>("carSound").gameObject.AddComponent<AudioSource>();
		// A builder runs before any Awake or Start in the new scene, so adding the component after
		// the script still has it in place when the script first runs.
		Add<ScrollUV>("Water").gameObject.AddComponent<Renderer>();
		// The garage target stands at (-20,0,0), away from the track's four checkpoints.
		Add<GarageTarget2Controller_Script1>("GarageTarget").transform.position = new Vector3(-20, 0, 0);
	}

	/// <summary>A player car, inactive until carsController_Script selects it, with scenery that follows it.</summary>
	static PlayerCar_Script Car(int number)
	{
		GameObject car = Obj("PlayerCar" + number);
		// The "Player" tag is how the chase camera finds this car, but tag lookups skip inactive
		// objects.
		car.tag = "Player";
		car.SetActive(false);
		// In the engine stub, a script with OnCollisionEnter gets that call when it comes within 1
		// unit of this Rigidbody.
		car.AddComponent<Rigidbody>();
		PlayerCar_Script p = car.AddComponent<PlayerCar_Script>();
		p.FrontLeftWheel = Add<WheelCollider>("FrontLeftWheel", car);
		p.FrontRightWheel = Add<WheelCollider>("FrontRightWheel", car);
		// Six gear ratios, from first gear (4.31) to sixth (0.93).
		p.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		// The clouds and spectator are children, so they are active only while their car is.
		SCS clouds = Add<SCS>("Clouds", car);
		clouds.Player = car.transform;
		clouds.CloudsSpeed = 5;
		SmoothLookAt look = Add<SmoothLookAt>("Spectator", car);
		look.target = car.transform;
		// This position is in world coordinates; the stub's Transform does not carry children
		// along when the car moves.
		look.transform.position = new Vector3(0, 10, 50);
		return p;
	}

	static void RaceEnd()
	{
		// Four win panels, one for each level.
		scoringatend s = Add<scoringatend>("ScoreEnd");
		s.win1panel = Obj("win1panel");
		s.win2panel = Obj("win2panel");
		s.win3panel = Obj("win3panel");
		s.win4panel = Obj("win4panel");
	}
}
