using UnityEngine;

/// <summary>
/// Garage carousel over cars 1 to 6. carslockingwork shows the panel of car carsButtonCounter, and
/// only an unlocked car can be selected.
/// </summary>
public class GarageController_Script1 : MonoBehaviour
{
	public static int carsButtonCounter = 1;

	public void Next()
	{
		if(carsButtonCounter < 6)
		carsButtonCounter++;
		else
		carsButtonCounter = 1;
	}

	public void Back()
	{
		if(carsButtonCounter > 1)
		carsButtonCounter--;
		else
		carsButtonCounter = 6;
	}

	public void select()
	{
		// Car 1 has no lock; the others need their unlockNcar flag at 1.
		if(carsButtonCounter == 1 || PlayerPrefs.GetInt("unlock" + carsButtonCounter + "car") == 1)
		{
			PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			Application.LoadLevel("levelSelectionScene");
		}
	}
}
