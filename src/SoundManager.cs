/*
 * Global audio switch and music driver. Start collects every AudioSource that exists at that
 * moment and applies the stored "sound" preference: 0 is on and 1 is off, and a missing key reads
 * 0. The on and off methods enable or disable those sources and set the listener volume and the
 * preference. Update restarts the music in scene 0 and plays random zombie sounds in scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {

    static SoundManager Instance;
    public static SoundManager instance
    {
        get
        {
            return Instance;
        }
    }

    public AudioSource MusicAudioSource;
    public AudioSource SoundAudioSource;
    public AudioSource ButtonAudioSource;
    public AudioSource ZombieAudioSource;
    public AudioSource PlayerAudioSource;

    public GameObject soundOn;
    public GameObject soundOff;

    public AudioSource[] soundAd;
    public AudioClip[] zombieSounds;
    void Awake()
    {
        Instance = this;
    }
    void Start () {
        // Sources created after Start are not in this list and are not switched by SoundOn or
        // SoundOff.
        soundAd = GameObject.FindObjectsOfType<AudioSource>();

        if (PlayerPrefs.GetInt("sound") == 0)
        {
            SoundOn();
        }
        else
        {
            SoundOff();
        }
    }
	
	// Update is called once per frame
	void Update () {
		// Checked on every frame, so music restarts whenever it stops while sound is on. If music
		// is playing in scene 1, zombie sounds wait until it stops.
		if(SceneManager.GetActiveScene().buildIndex == 0 && MusicAudioSource.isPlaying == false &&  PlayerPrefs.GetInt("sound")==0)
        {
            MusicAudioSource.Play();
        }
        else if(SceneManager.GetActiveScene().buildIndex == 1 && MusicAudioSource.isPlaying == false && PlayerPrefs.GetInt("sound") == 0)
        {
            PlayZombieSound();
        }
	}

    public void PlayZombieSound()
    {
        // A new random clip is chosen only after the current one has finished.
        if(ZombieAudioSource.isPlaying == false)
        {
            ZombieAudioSource.clip = zombieSounds[Random.Range(0, zombieSounds.Length)];
            ZombieAudioSource.Play();
        }
    }

    public void SoundOn()
    {
        for (int i = 0; i < soundAd.Length; i++)
        {
            soundAd[i].enabled = true;
        }
        AudioListener.volume = 1;
        PlayerPrefs.SetInt("sound", 0);
        soundOn.SetActive(false);
    }
    public void SoundOff()
    {
        for (int i = 0; i < soundAd.Length; i++)
        {
            soundAd[i].enabled = false;
        }
        AudioListener.volume = 0;
        PlayerPrefs.SetInt("sound", 1);
        // The soundOn object is shown while sound is off and hidden while it is on.
        soundOn.SetActive(true);
    }
    public void PlayerRunning(float value)
    {
        // Only a value of exactly 1 starts the running sound. Any other value, such as 0.5, stops
        // it.
        if(value == 1 && PlayerAudioSource.isPlaying == false)
        {
            PlayerAudioSource.Play();
        }
        else if (value != 1)
        {
            PlayerAudioSource.Stop();
        }
    }
}
