/*
 * Turns sound and music on or off by muting FMOD Studio buses, and saves each choice in
 * PlayerPrefs. The sound switch covers five buses: ambience, build, human, monster and UI. The
 * music switch covers only the Music bus. Awake stores a static instance for other components.
 * Start looks up the buses and then applies the saved settings, so the setters rely on Start
 * having run.
 */
using UnityEngine;
using FMOD.Studio;

public class SoundController : MonoBehaviour {

    #region Private Vars
    static SoundController mInstance = null;
    FMOD.Studio.Bus musicBus, ambienceBus, buildcBus, humanBus, monsterBus, uiBus;
    bool soundStatus = true;
    bool musicStatus = true;

    #endregion

    #region Public API
    public static SoundController GetInstance() { return mInstance; }

    // Use this for initialization
    void Awake()
    {
        mInstance = this;
    }

    void Start () {
        musicBus = FMODUnity.RuntimeManager.GetBus("bus:/Music");
        ambienceBus = FMODUnity.RuntimeManager.GetBus("bus:/Ambiance");
        buildcBus = FMODUnity.RuntimeManager.GetBus("bus:/Build");
        humanBus = FMODUnity.RuntimeManager.GetBus("bus:/Human");
        monsterBus = FMODUnity.RuntimeManager.GetBus("bus:/Monster");
        uiBus = FMODUnity.RuntimeManager.GetBus("bus:/UI");

        // A missing key counts as on, and only a stored 0 means off.
        if (PlayerPrefs.HasKey("Sound"))
        {
            if(PlayerPrefs.GetInt("Sound") == 0)
            {
                soundStatus = false;
            }
            else
            {
                soundStatus = true;
            }
        }
        else
        {
            soundStatus = true;
        }

        // Applying the setting also writes it back, so the first run stores 1.
        SetSoundStatus(soundStatus);

        if(PlayerPrefs.HasKey("Music"))
        {
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                musicStatus = false;
            }
            else
            {
                musicStatus = true;
            }
        }
        else
        {
            musicStatus = true;
        }

        SetMusicStatus(musicStatus);
    }

    public void SetSoundStatus(bool on)
    {
        // The music bus is left alone, so music keeps its own switch.
        ambienceBus.setMute(!on);
        buildcBus.setMute(!on);
        humanBus.setMute(!on);
        monsterBus.setMute(!on);
        uiBus.setMute(!on);
        soundStatus = on;

        if(on)
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
        }
    }

    public void SetMusicStatus(bool on)
    {
        musicBus.setMute(!on);
        musicStatus = on;

        if(on)
        {
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Music", 0);
        }
    }

    /// <summary>
    /// Returns the last value that was set; FMOD is not queried.
    /// </summary>
    public bool isSoundOn()
    {
        return soundStatus;
    }

    public bool isMusicOn()
    {
        return musicStatus;
    }
    #endregion
}
