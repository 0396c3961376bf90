using UnityEngine;

/// <summary>
/// Plays the menu and game-play music and the button sound. It sits on "StartUpController", which
/// is kept across scenes, and applies the volumes that the settings screen saved.
/// </summary>
public class StartUpSoundController_Script : MonoBehaviour
{
	public AudioSource menuBGMusic, gamePlayBGMusic, buttonSoundSource;
	public static AudioSource buttonSound;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		buttonSound = buttonSoundSource;
	}

	void Start()
	{
		// A volume that was never saved plays at full.
		soundVolume(PlayerPrefs.GetFloat("soundVolume", 1f));
		FXVolume(PlayerPrefs.GetFloat("FXVolume", 1f));
		setMenuBGMusic();
	}

	public void setMenuBGMusic()
	{
		gamePlayBGMusic.Stop();
		if(!menuBGMusic.isPlaying)
		menuBGMusic.Play();
	}

	public void setGamePlayBGMusic()
	{
		menuBGMusic.Stop();
		if(!gamePlayBGMusic.isPlaying)
		gamePlayBGMusic.Play();
	}

	public void playButtonSound()
	{
		buttonSound.Play();
	}

	public void soundVolume(float volume)
	{
		menuBGMusic.volume = volume;
		gamePlayBGMusic.volume = volume;
	}

	public void FXVolume(float volume)
	{
		buttonSound.volume = volume;
	}
}
