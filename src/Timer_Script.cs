using UnityEngine;

/// <summary>
/// The start countdown of a race. startRace is false while it runs, and the car's pedals do nothing
/// until it ends.
/// </summary>
public class Timer_Script : MonoBehaviour
{
	public static bool startRace;
	public float countDown = 3f;

	void Start()
	{
		startRace = false;
	}

	void Update()
	{
		countDown -= Time.deltaTime;
		if(countDown <= 0)
		startRace = true;
	}
}
