/*
 * Drives the player car through two front WheelColliders. Each frame, Update takes engine RPM from
 * the wheels and the current gear ratio. ShiftGears then changes gear when RPM leaves the min to
 * max band, and Update applies motor torque and steering. When Timer_Script.startRace is set,
 * OnGUI turns the race, brake and reverse flags into speedFactor and rigidbody drag. It also
 * handles reset, which puts the car back at the last checkpoint. Every input branch is skipped
 * while the static disableControls is set, which the pause controller does.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCar_Script : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	/// <summary>
	/// Indexed by CurrentGear, so it must be non-empty and CurrentGear must stay in range. A zero
	/// entry would make the torque infinite.
	/// </summary>
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 600f;
	public float MaxEngineRPM = 3000f;
	public float MinEngineRPM = 1000f;
	/// <summary>
	/// OnGUI sets this to 1, -1 or 0. It multiplies motor torque, so -1 drives backwards and 0
	/// coasts.
	/// </summary>
	public float speedFactor;
	public float throttle = 10f;
	
	float EngineRPM;
	
	GameObject[] checkPointsArray;
	public static bool disableControls;
	
	
	
	public static int packageBarWidth=500;
	
	
	float originalWidth = 1024f;
    float originalHeight = 768f;
    Vector3 scale;
	public GUISkin skin;
	
	public bool offRoad;
	public int speedoMeter;
	public GameObject carFollowSoundGO;
	
	public StartUpSoundController_Script startUpSoundController;
	
	
	
	void Start()
	{
		rigidbody.centerOfMass=new Vector3(0.01f,0,0);
		
		checkPointsArray=GameObject.FindGameObjectsWithTag("checkPoints");
		// FindGameObjectsWithTag returns objects in no defined order. The reset code indexes this
		// array by carsController_Script.player_checkPoint.
		checkPointsArray=SortingGO_Script.SortArray(checkPointsArray);
		
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		startUpSoundController.SendMessage("setGamePlayBGMusic");
		
		carFollowSoundGO=GameObject.Find("StartUpController");
		
		cameraCounter=0;
		// The main camera starts active, which matches cameraCounter 0 in ChangeCamera.
		GameObject.Find("frontCamera").camera.enabled=false;
		
	 
		
	}
	
	
	
	public Transform[] checkpointsArray;
	
	
	void Update()
	{
		
		// OnGUI runs after Update, so the coast or brake drag it sets is what the next physics
		// step uses. When neither applies, drag stays 0.
		rigidbody.drag = 0;
		// Worked example: front wheels at 400 and 600 rpm with ratio 4 give 500 × 4 = 2000.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear];
		ShiftGears();
		
		// Torque falls as the ratio rises: with ratio 4 and speedFactor 1, each wheel gets 600 / 4
		// = 150.
		FrontLeftWheel.motorTorque = ((EngineTorque / GearRatio[CurrentGear])*speedFactor);
		FrontRightWheel.motorTorque = ((EngineTorque / GearRatio[CurrentGear])*speedFactor);
		
		
		// On phones, the sideways tilt reading steers up to 15 degrees per unit. Elsewhere, the
		// Horizontal axis steers up to 10 degrees.
		if(Application.platform== RuntimePlatform.IPhonePlayer
	   || Application.platform== RuntimePlatform.Android)
		{
		FrontLeftWheel.steerAngle = 15 * Input.acceleration.x;
		FrontRightWheel.steerAngle = 15 * Input.acceleration.x;
		
		}else{
			FrontLeftWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
		FrontRightWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
			
		}
		
		
		
		
		// Speed is the velocity magnitude times 1.2, truncated, so 25 units per second shows 30.
		speedoMeter=(int)((rigidbody.velocity.magnitude)*(1.2f));
		
		carFollowSoundGO.transform.position=transform.position;
		
		
		
	}
	
	
	/// <summary>
	/// Only the left wheel's rpm is tested against each ratio. When no index meets the test, the
	/// current gear is kept.
	/// </summary>
	public void ShiftGears()
	{
	  int AppropriateGear;
		if(EngineRPM >= MaxEngineRPM)
		{
		  AppropriateGear = CurrentGear;	
		  
		  // Picks the lowest index that brings RPM under the maximum. With ratios {4, 2, 1}, a
		  // maximum of 3000 and the wheel at 1000 rpm: 4000 fails and 2000 passes, so gear 1 is
		  // chosen.
		  for(int i=0;i<GearRatio.Length;i++)
		  {
			  if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
			  {
				  AppropriateGear=i;
				  break;
			  }
		  }
		  
		  CurrentGear=AppropriateGear;
		  
		}
		
		if(EngineRPM <= MinEngineRPM)
		{
		  
		  AppropriateGear = CurrentGear;	
		  
		  // Searches from the highest index down for the first ratio that lifts RPM above the
		  // minimum.
		  for(int j=GearRatio.Length-1;j>=0;j--)
		  {
			  if(FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
			  {
				 AppropriateGear=j;
				  break;
			  }
		  }
		  
		  CurrentGear=AppropriateGear;
		  
		}
		
		
		
		
	}
	
	
	
	void OnGUI()
	{
		
		scale.x = Screen.width / originalWidth;
       scale.y = Screen.height / originalHeight;
        scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, scale);
		
		GUI.skin=skin;
		GUI.skin.button.fontSize=30;
		GUI.skin.label.fontSize=40;
		
		
		if(!disableControls)
		{
			if(racePressed)
			{
			   
				// Direction applies only once startRace is set. Before that, speedFactor keeps its
				// previous value.
				if(isReverse)
				{
					if(Timer_Script.startRace)
					speedFactor=-1;
				}else 
				{
					if(Timer_Script.startRace) 
					speedFactor=1;
				}
				
								
			}
			else
			{
				
			    if(Timer_Script.startRace) 
				{
					speedFactor=0;
					rigidbody.drag=0.05f;
				}
				
			}
			
			
			
			// Brake drag of 1 replaces the 0.05 coasting drag when both apply.
			if(brakePressed)
			{
				if(Timer_Script.startRace) 
				rigidbody.drag=1f;
			}
			
			
			
			 // The flag is consumed once per press and stays pending while controls are disabled.
			 // Copying the heading needs startRace, but moving the car does not.
			 if(reset)
			 {
				 reset=false;
				 if(Timer_Script.startRace) 
			   {
				 Vector3 angles=transform.eulerAngles;
				 angles.y=checkPointsArray[carsController_Script.player_checkPoint].transform.eulerAngles.y;
				 transform.eulerAngles=angles;
			   }
				
			   // The checkpoint is found by a name equal to its index, so index 3 looks up "3".
			   // The car takes that object's x and z and keeps its own height. If no such object
			   // exists, the position is unchanged.
			   GameObject lastCheckPoint=GameObject.Find(carsController_Script.player_checkPoint+"");
			   if(lastCheckPoint!=null)
			   transform.position=new Vector3(lastCheckPoint.transform.position.x,transform.position.y,lastCheckPoint.transform.position.z);
			 
			 }
					
		}
		
		
		
		
		
		GUI.matrix = svMat; // restore matrix	
		
		
		// speed is a UI Text, so the restored GUI.matrix doesn't affect it.
		speed.text=speedoMeter+"";
		
		
	}
	
    int cameraCounter;
	
	/// <summary>
	/// Cycles 0, 1, 2, 0: a far chase view (distance 30, height 8), then the front camera, then the
	/// main camera at distance 16, height 6. Any other counter value does nothing.
	/// </summary>
	public void ChangeCamera()
	{
		if(cameraCounter==0)
		{
			CameraSmoothFollow_Script.distance=30;
			CameraSmoothFollow_Script.height=8;
			cameraCounter=1;
		}
		else 
		if(cameraCounter==1)
		{
			GameObject.Find("frontCamera").camera.enabled=true;
			GameObject.Find("Main Camera").camera.enabled=false;
			cameraCounter=2;
		}
		else
		if(cameraCounter==2)
		{
			GameObject.Find("frontCamera").camera.enabled=false;
			GameObject.Find("Main Camera").camera.enabled=true;
			CameraSmoothFollow_Script.distance=16;
			CameraSmoothFollow_Script.height=6;
			cameraCounter=0;
		}
	}
	
	
	
	
	public GUIStyle resetButtonStyle,speedTextStyle;
	public Text speed,time;
	public bool racePressed,brakePressed;
	
	public Button raceButt,brakeButt;
	
	public void RaceB()
	{
		// Scaled to 1.2 while pressed; RaceUp restores 1.
		raceButt.gameObject.transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		racePressed=true;
	}
	
	public void RaceUp()
	{
		raceButt.gameObject.transform.localScale=new Vector3(1f,1f,1f);
		racePressed=false;
	}
	
	public void BrakeB()
	{
		brakeButt.gameObject.transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		brakePressed=true;
	}
	
	public void BrakeUp()
	{
		brakeButt.gameObject.transform.localScale=new Vector3(1f,1f,1f);
		brakePressed=false;
	}
	
	public GameObject driveImage,reverseImage;
	public Image gearImage;
	public bool isReverse;
	
	/// <summary>
	/// Only the flag and the gear icons change here. OnGUI applies the direction while race is
	/// pressed.
	/// </summary>
	public void SwitchGearRevese()
	{
		reverseImage.SetActive(true);
		driveImage.SetActive(false);
		isReverse=true;
	}
	
	
	public void SwitchGearDrive()
	{
		reverseImage.SetActive(false);
		driveImage.SetActive(true);
		isReverse=false;
	}
	
	public bool reset;
	public void ResetCarB()
	{
	  reset=true;	
	}
}
