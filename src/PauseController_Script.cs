/*
 * Runs the in-game pause menu. Escape or the pause and resume buttons swap the pause panel and the
 * gameplay panel, and stop or restart time through Time.timeScale. The resume, restart and home
 * handlers play the button sound through the controller found in Start, set timeScale back to 1,
 * re-enable car input through PlayerCar_Script.disableControls and reset the
 * SoundController_Script volumes. A second path runs through the static paused flag and the
 * resumed, restarted and called_mainMenu booleans, which OnGUI polls on each GUI event. Start must
 * run before any handler, since they all use the sound controller it looks up.
 */
using UnityEngine;

public class PauseController_Script : MonoBehaviour 
{
    float originalWidth = 1024f;
    float originalHeight = 768f;
    Vector3 scale;
	
	
	public GUISkin skin;
	
	
	/// <summary>
	/// Static fields outlive a scene load, which is why Start sets it back to false.
	/// </summary>
	public static bool paused=false;
	public bool resumed=false;
	public bool restarted=false;
	public bool called_mainMenu=false;
	public StartUpSoundController_Script startUpSoundController;
	
	
	bool showLeadBolt = false;
	
	
	public GameObject pauseScreen,gameScreen;
	
	void Start () 
	{
		 
		 // The controller is looked up once. If the scene has none, every later
		 // SendMessage("playButtonSound") throws a null reference.
		 startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		
		
		
		
	   		
		     paused=false;
			 showLeadBolt=false;
			 
			 pauseScreen.SetActive(false);
			 gameScreen.SetActive(true);
		
		
		
	}
	
	
	
	void Update()
	{
		
		// Escape decides by whether the pause panel is active, not by the static paused flag.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// The adshow key is written as 1 on every Escape press, whichever way the menu
			// toggles.
			PlayerPrefs.SetInt("adshow",1);
			
			if(pauseScreen.activeSelf)
			ResumeClicked();
			else
			PauseClicked();
			
			
			
		}
		
		
		
		
		
	}
	
	
	public void PauseClicked()
	{
		PlayerPrefs.SetInt("adshow",1);
		// With timeScale at 0, physics and scaled time stop. This path doesn't set paused or
		// disableControls.
		Time.timeScale = 0;
		
		pauseScreen.SetActive(true);
			 gameScreen.SetActive(false);
		
	}
	
	
	public void ResumeClicked()
	{
		PlayerPrefs.SetInt("deletead",1);
		
		
		startUpSoundController.SendMessage("playButtonSound");
			
		     Time.timeScale = 1;
			 PlayerCar_Script.disableControls=false;
			 paused=false;
			 
			 // EVolume is copied from the button sound's volume and LVolume is zeroed. The same
			 // two writes happen on every path out of the pause state.
			 SoundController_Script.EVolume=StartUpSoundController_Script.buttonSound.volume;
			SoundController_Script.LVolume=0;
			
			pauseScreen.SetActive(false);
			 gameScreen.SetActive(true);
		
		
		
		
		
		
	}
	
	
	public void HomeClicked()
	{
		// The flag is set before loading so the main menu can read it after the scene change.
		MainMenuController_Script.isFromGamePlay=true;
		startUpSoundController.SendMessage("playButtonSound");
			
		     // timeScale is global, so it must be reset before loading, or the next scene would
		     // start frozen.
		     Time.timeScale = 1;
			 PlayerCar_Script.disableControls=false;
			 
			Application.LoadLevel("mainMenuScene");
				// LoadLevel takes effect at the end of the frame, so these resets still run in
				// this scene.
				called_mainMenu=false;
				paused=false;
			
			
			SoundController_Script.EVolume=StartUpSoundController_Script.buttonSound.volume;
			SoundController_Script.LVolume=0;
		
		
		
		
		
		
	}
	
	
	public void RestartClicked()
	{
		
		pauseScreen.SetActive(false);
			 gameScreen.SetActive(true);
		
		
		startUpSoundController.SendMessage("playButtonSound");
			
		     Time.timeScale = 1;
			 PlayerCar_Script.disableControls=false;
			 
			Application.LoadLevel("loadingScene");
			restarted=false;
			paused=false;
			
			
			SoundController_Script.EVolume=StartUpSoundController_Script.buttonSound.volume;
			SoundController_Script.LVolume=0;
		
		
	}
	
	
	void OnGUI()
	{
		
		
		scale.x = Screen.width / originalWidth;
       scale.y = Screen.height / originalHeight;
        scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
		GUI.skin=skin;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, scale);

		GUI.skin.button.fontSize=20;
		
		// The static paused flag is raised by PauseB, and this branch forces timeScale to 0 on
		// every GUI event until a resume, restart or home button clears it, or resumed, restarted or
		// called_mainMenu is set.
		if(paused)
		{
			Time.timeScale=0;
			
			// These checks run one after another in the same event, so if resumed and restarted
			// are both set, both branches run.
			if(resumed)
			{
				
				startUpSoundController.SendMessage("playButtonSound");
			
		     Time.timeScale = 1;
			 PlayerCar_Script.disableControls=false;
			 resumed=false;
			paused = false;
			
			SoundController_Script.EVolume=StartUpSoundController_Script.buttonSound.volume;
			SoundController_Script.LVolume=0;
			}
			
			if(restarted)
			{
				
				startUpSoundController.SendMessage("playButtonSound");
			
		     Time.timeScale = 1;
			 PlayerCar_Script.disableControls=false;
			 Application.LoadLevel("loadingScene");
			restarted=false;
			paused = false;
			
			
			SoundController_Script.EVolume=StartUpSoundController_Script.buttonSound.volume;
			SoundController_Script.LVolume=0;
			}
			
			if(called_mainMenu)
			{
				
				
				MainMenuController_Script.isFromGamePlay=true;
				startUpSoundController.SendMessage("playButtonSound");
			
		     Time.timeScale = 1;
			 PlayerCar_Script.disableControls=false;
			 
			Application.LoadLevel("mainMenuScene");
				called_mainMenu=false;
				paused=false;
			
			
			SoundController_Script.EVolume=StartUpSoundController_Script.buttonSound.volume;
			SoundController_Script.LVolume=0;
				
			}
			
			
		}
		
		
		GUI.matrix = svMat; // restore matrix
		
		
	}
	
	
	/// <summary>
	/// Enters the pause state through flags only. It mutes both volumes, sets paused so OnGUI
	/// freezes time on the next GUI event, and blocks car input. Both panels are left as they are.
	/// </summary>
	public void PauseB()
	{
		
		SoundController_Script.EVolume=0;
			SoundController_Script.LVolume=0;
		
		startUpSoundController.SendMessage("playButtonSound");
		paused=true;
		PlayerCar_Script.disableControls = true;
	}
	
	
	
}
