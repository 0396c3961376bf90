using UnityEngine;

/// <summary>
/// An enemy car's script. carsController_Script hands it the active player car at race start.
/// </summary>
public class AI_Script : MonoBehaviour
{
	public GameObject playerCar;

	public void getPlayerCar(GameObject car)
	{
		playerCar = car;
	}
}
