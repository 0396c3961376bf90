/*
 * Draws one Back button that loads the main menu scene. The button is laid out on a 1024 by 768
 * design canvas that is scaled to the real screen.
 */
using UnityEngine;

public class MoreGamesController_Script : MonoBehaviour 
{
	float originalWidth = 1024f;
    float originalHeight = 768f;
    Vector3 scale;
	
	void Start()
	{
	}
	
	void Update()
	{
		
		
		
	}
	
	public GUISkin skin;
	void OnGUI()
	{
		
		// On a 2048 by 1536 screen both factors are 2, so the button at design position (100, 648)
		// draws at (200, 1296).
		scale.x = Screen.width / originalWidth;
       scale.y = Screen.height / originalHeight;
        scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
		GUI.skin=skin;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, scale);

		GUI.skin.label.fontSize=30;
		
		if(GUI.Button(new Rect(100,originalHeight-(120),100,100),"Back"))
			Application.LoadLevel("mainMenuScene");
		
		
		GUI.matrix = svMat; // restore matrix	
		
	}
	
	
	
    }
