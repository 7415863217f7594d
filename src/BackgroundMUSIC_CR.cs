/*
 * Keeps a single music player alive across scene loads. It swaps the clip by build index when a
 * scene loads, and each frame fades the volume toward silence or back up according to
 * Musiic_ON_OFF. Music_On and Music_Off set that flag, SettingsManager calls one of them every
 * frame, and Bombs reads it to mute explosions. MySettingManger shares this object's lifetime.
 */
using UnityEngine;
using System.Collections;


public class BackgroundMUSIC_CR : MonoBehaviour {

    public AudioClip StartMenuMusic;
    public AudioClip GameMusic;
    public AudioClip GameOverMusic;
    public AudioClip LVL_Music;
    public AudioClip Blank;
    private AudioSource _audio;

    public bool Musiic_ON_OFF;

    public GameObject MySettingManger;

    public bool Volume10;
    public bool Volume01;

    bool On_Off;

    /// <summary>
    /// The first instance to wake claims this, and any later copy destroys itself in Awake.
    /// </summary>
    public static BackgroundMUSIC_CR instance = null;

    void Awake()
    {
        if (instance !=null && instance != this)
        {
            Destroy(gameObject);
            // A duplicate also removes its own settings object, so only the surviving instance's
            // one remains.
            Destroy(MySettingManger);
            return;
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(MySettingManger);
    }

	// Use this for initialization
	void Start () {

        _audio = gameObject.GetComponent<AudioSource>();

        if (On_Off == true)
        {
            Volume01 = true;
        }

    }
	
	// Update is called once per frame
	void Update () {

        // Volume is held to 0..0.65 at the start of each frame; the fade-in below then adds 0.01,
        // so it settles at 0.66.
        _audio.volume = Mathf.Clamp(_audio.volume, 0.0f, 0.65f);                                               

        if (Musiic_ON_OFF == false)
        {
            if (_audio.volume != 0)
            {
                Volume10 = true;
            }

            // Fades out by 0.05 per frame, so from 0.65 it takes 13 frames to reach silence, and
            // the Clamp at the top pins any overshoot back to 0.
            if(Volume10 == true)
            {
                _audio.volume += -0.05f;
            }
        }                                          

        if (Musiic_ON_OFF == true)
        {
            // The fade-in only latches once the volume has hit 0, then climbs 0.01 per frame,
            // about 65 frames from 0 to the cap.
            if (_audio.volume <= 0)
            {
                Volume01 = true;
            }

            if(Volume01 == true)
            {
               _audio.volume += 0.01f;
            }
        }

        
    }

    /// <summary>
    /// Unity calls this with the loaded scene's build index. Scene 0 is silenced after 0.1 seconds,
    /// and scenes 1 to 4 each start their own clip with a volume cap at load time: 0.5 for scenes 1
    /// and 2, and 0.4 for scenes 3 and 4. Scene 5 stops playback.
    /// </summary>
    IEnumerator OnLevelWasLoaded(int scene)
    {
        if (scene == 0)
        {
            yield return new WaitForSeconds(0.1f);

            _audio.clip = Blank;
            _audio.Stop();    
            _audio.volume = Mathf.Clamp(_audio.volume, 0.0f, 0.65f);
                
        }


        if (scene == 1)
        {
            _audio.clip = StartMenuMusic;
            _audio.Play();
            _audio.volume = Mathf.Clamp(_audio.volume, 0.0f, 0.5f);
        }

        if (scene == 2)
        {
            _audio.clip = LVL_Music;
            _audio.Play();
            _audio.volume = Mathf.Clamp(_audio.volume, 0.0f, 0.5f);
        }

        if (scene == 3)
        {
            _audio.Stop();
            _audio.clip = GameMusic;
            _audio.Play();
            _audio.volume = Mathf.Clamp(_audio.volume, 0.0f, 0.4f);
        }

        if (scene == 4)
        {
            _audio.Stop();  
            _audio.clip = GameOverMusic;
            _audio.Play();
            _audio.volume = Mathf.Clamp(_audio.volume, 0.0f, 0.4f);
        }

        if(scene == 5)
        {
            _audio.Stop();
        }

    }

    public void Music_Off()
    {
        Musiic_ON_OFF = false;
        On_Off = false;
    }

    public void Music_On()
    {
        Musiic_ON_OFF = true;
        On_Off = true;
    }

}
