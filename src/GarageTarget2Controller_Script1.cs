/*
 * Sets the shared static setTriggerOFF flag whenever a collision begins on this object.
 */
using UnityEngine;

public class GarageTarget2Controller_Script1 : MonoBehaviour {
	
	public static bool setTriggerOFF=false;
	
	public void OnCollisionEnter(Collision other){
		     setTriggerOFF=true;
	}

}
