/*
 * Plays one-shot sound effects through the shared AudioSource, switches mixer snapshots for a
 * muffled pause effect, and keeps music and effects volume matched across the AudioMixer, two
 * sliders and PlayerPrefs. Start restores saved values into the sliders and then the mixer. The
 * change methods write the mixer and PlayerPrefs together, and the step methods read the mixer's
 * current value, so the mixer holds the live value that the sliders and saved values follow.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

    [Header("GamePlay")]
    
    public bool isGamePlay = true;

    // Audio Clip
    public AudioClip MissionSuccessful;
    public AudioClip MissionFailed;
    public AudioClip clickSound;
    public AudioClip buyWeapon;
    public AudioClip LoadingMission;
    public AudioClip AchievementUnlocked;
    public AudioClip EquipWeapon;
    public AudioClip Popup;


    // Audio Source
    public AudioSource _AS;


    public AudioSource _MusicAudioSource;



    public AudioMixerSnapshot paused;

    public AudioMixerSnapshot Unpaused;

    public Slider MusicSlider;
    public Slider SFXSlider;
    public AudioMixer MasterAudioMixer;

    public AudioClip[] OkReady;

    /// <summary>
    /// The sliders are filled first from PlayerPrefs, with defaults of -10 for music and 0 for
    /// effects, and the mixer is then set from the slider values, so all three start equal.
    /// </summary>
    void Start()
    {
        MusicSlider.value = PlayerPrefs.GetFloat("MusicVolume", -10);
        SFXSlider.value = PlayerPrefs.GetFloat("SfxVolume", 0);
        MasterAudioMixer.SetFloat("MusicVolume", MusicSlider.value);
        MasterAudioMixer.SetFloat("SFXVolume", SFXSlider.value);
    }

    public void ChangeMusicVolume(float vol)
    {
        MasterAudioMixer.SetFloat("MusicVolume", vol);
        PlayerPrefs.SetFloat("MusicVolume", vol);
    }
    /// <summary>
    /// Steps from the mixer's value rather than the slider's. With music at -10 and num 5,
    /// ChangeMusicVolume writes -5 to the mixer and PlayerPrefs, and the slider is then moved to -5
    /// to match.
    /// </summary>
    public void ChangeMusicVolumeBy(float num)
    {
        float currentVolume;
        MasterAudioMixer.GetFloat("MusicVolume", out currentVolume);
        print(currentVolume);
        ChangeMusicVolume(currentVolume + num);
        MusicSlider.value = currentVolume + num;
    }
    public void ChangeSFXVolumeBy(float num)
    {
        float currentVolume;
        MasterAudioMixer.GetFloat("SFXVolume", out currentVolume);
        ChangeSFX(currentVolume + num);
        SFXSlider.value = currentVolume + num;
    }
    /// <summary>
    /// The effects value is saved under "SfxVolume" but the mixer parameter is "SFXVolume". Start
    /// reads the same saved key.
    /// </summary>
    public void ChangeSFX(float vol)
    {
        MasterAudioMixer.SetFloat("SFXVolume", vol);
        PlayerPrefs.SetFloat("SfxVolume", vol);
    }



    /// <summary>
    /// Both snapshot methods blend the mixer to their target snapshot over half a second.
    /// </summary>
    public void lowpass()
    {
        paused.TransitionTo(.5f);
    }

    public void normalPass()
    {
        Unpaused.TransitionTo(.5f);
    }




    public void PlayPopup()
    {
        _AS.PlayOneShot(Popup);
    }



    public void PlayAchievementUnlocked()
    {
        _AS.PlayOneShot(AchievementUnlocked);
    }


    #region Weapon
    public void PlayBuyWeapon()
    {
        _AS.PlayOneShot(buyWeapon);
    }
    public void PlayEquip()
    {
        _AS.PlayOneShot(EquipWeapon);
    }

    #endregion


    #region Music
    public void PlayMissionSuccessful()
    {
        _AS.PlayOneShot(MissionSuccessful);
    }
    public void PlayMissionFailed()
    {
        _AS.PlayOneShot(MissionFailed);
    }
    #endregion

    #region Sounds
    public void PlayClick()
    {
        _AS.PlayOneShot(clickSound);
    }

    public void PlayLoadingMission()
    {
        _AS.PlayOneShot(LoadingMission);
    }

    /// <summary>
    /// The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
    /// Length-1. OkReady needs at least one clip.
    /// </summary>
    public void PlayReady()
    {
        int Index = Random.Range(0, OkReady.Length);
        _AS.PlayOneShot(OkReady[Index]);
    }
    #endregion
}
