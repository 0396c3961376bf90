/*
 * Drives a settings screen with two sliders, sB for sound and mB for effects, whose integer values
 * are stored in PlayerPrefs under progressBarWidth_Sound and progressBarWidth_FX. The Inc handlers
 * save the value and send the derived volume to the StartUpSoundController found in Start. The Dec
 * handlers save it too but store the derived volume in a pref instead.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class settingSoundVolumeController_Script : MonoBehaviour
{
    private float originalWidth = 1024f;
    private float originalHeight = 768f;
    private Vector3 scale;
    public GUISkin skin;
    public StartUpSoundController_Script startUpSoundController;

    public int progressBarWidth_Sound = 300;

    public int progressBarWidth_FX = 300;
    public Slider sB;

    public Slider mB;

    [NonSerialized]
    public static float fxVal;

    [NonSerialized] public static float soundVal;

    public virtual void Start()
    {
        // Without a saved value the fields fall back to 30 and 300, while the sliders below fall
        // back to 200, so the two can differ until a handler runs.
        if (PlayerPrefs.HasKey("progressBarWidth_Sound"))
            progressBarWidth_Sound = PlayerPrefs.GetInt("progressBarWidth_Sound");
        else
            progressBarWidth_Sound = 30;
        if (PlayerPrefs.HasKey("progressBarWidth_FX"))
            progressBarWidth_FX = PlayerPrefs.GetInt("progressBarWidth_FX");
        else
            progressBarWidth_FX = 300;
        // A controller must be found here, or the SendMessage calls in the Inc handlers and BackB
        // throw.
        startUpSoundController =
            (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
        sB.value = PlayerPrefs.GetInt("progressBarWidth_Sound", 200);
        mB.value = PlayerPrefs.GetInt("progressBarWidth_FX", 200);
    }

    /// <summary>
    /// Brings the sliders back in line with the saved values whenever a new scene loads.
    /// </summary>
    public virtual void OnLevelWasLoaded()
    {
        sB.value = PlayerPrefs.GetInt("progressBarWidth_Sound", 200);
        mB.value = PlayerPrefs.GetInt("progressBarWidth_FX", 200);
    }

    public virtual void OnGUI()
    {
    }

    public virtual void soundProgressInc()
    {
        // The slider value is truncated to an int; sound volume is that value divided by 1200, so
        // 600 gives 0.5.
        progressBarWidth_Sound = (int)sB.value;
        PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
        soundVal = progressBarWidth_Sound;
        soundVal /= 1200;
        startUpSoundController.SendMessage("soundVolume", soundVal);
        PlayerPrefs.Save();
    }

    public virtual void soundProgressDec()
    {
        progressBarWidth_Sound = (int)sB.value;
        PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
        PlayerPrefs.SetFloat("soundVolume", progressBarWidth_Sound / 1200f);
        PlayerPrefs.Save();
    }

    public virtual void FXProgressInc()
    {
        progressBarWidth_FX = (int)mB.value;
        PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
        fxVal = progressBarWidth_FX;
        // Effects use half the divisor of sound, so the same slider value of 600 gives 1.0.
        fxVal /= 600;
        startUpSoundController.SendMessage("FXVolume", fxVal);
        PlayerPrefs.Save();
    }

    public virtual void FXProgressDec()
    {
        progressBarWidth_FX = (int)mB.value;
        PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
        PlayerPrefs.SetFloat("FXVolume", progressBarWidth_FX / 600f);
        PlayerPrefs.Save();
    }

    public virtual void BackB()
    {
        startUpSoundController.SendMessage("playButtonSound");
        Application.LoadLevel("mainMenuScene");
    }

    public virtual void Restore()
    {
    }
}
