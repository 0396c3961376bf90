using UnityEngine;

/// <summary>
/// The chase camera: it sits distance behind and height above the active player car and looks at
/// it. PlayerCar_Script.ChangeCamera switches distance and height.
/// </summary>
public class CameraSmoothFollow_Script : MonoBehaviour
{
	public static float distance = 16f;
	public static float height = 6f;

	void LateUpdate()
	{
		GameObject[] cars = GameObject.FindGameObjectsWithTag("Player");
		if(cars.Length == 0)
		return;
		Transform target = cars[0].transform;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
