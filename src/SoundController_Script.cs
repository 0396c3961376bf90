using UnityEngine;

/// <summary>
/// The car's engine sound. Its volume follows EVolume, which the pause screen mutes and restores.
/// </summary>
public class SoundController_Script : MonoBehaviour
{
	public static float EVolume = 1f;
	public static float LVolume = 1f;

	void Update()
	{
		GetComponent<AudioSource>().volume = EVolume;
	}
}
