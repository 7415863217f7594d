/*
 * Holds the persistent music toggle and settings panel. Every frame it pushes the toggle to
 * BackgroundMUSIC_CR and swaps the button sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour {

    /// <summary>
    /// True means music is off, which calls Music_Off and shows ON_OFF[1].
    /// </summary>
    public bool Background_ON_OFF;

    public Button Music_BT;
    public Sprite[] ON_OFF;

    BackgroundMUSIC_CR BG_music;

    public GameObject SettingsIU;

    public static SettingsManager instance = null;

    /// <summary>
    /// The first instance persists along with its panel, and any duplicate that wakes later
    /// destroys itself.
    /// </summary>
    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(SettingsIU);
    }

	// Use this for initialization
	void Start () {

        // Looked up once here, so the music object must already exist when this starts.
        BG_music = FindObjectOfType<BackgroundMUSIC_CR>();

        if(Background_ON_OFF == true)
        {
            Background_ON_OFF = true;
        }

        if (Background_ON_OFF == false)
        {
            Background_ON_OFF = false;
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (Background_ON_OFF == true)
        {      
            BG_music.Music_Off();       
            Music_BT.GetComponent<Image>().sprite = ON_OFF[1];
        }

        if (Background_ON_OFF == false)
        {            
            BG_music.Music_On();
            Music_BT.GetComponent<Image>().sprite = ON_OFF[0];
        }
		
	}

    /// <summary>
    /// Only flips the flag, and Update applies it on the next frame.
    /// </summary>
    public void BG()
    {
        Background_ON_OFF = !Background_ON_OFF;
    }

    public void Close_BT()
    {
        SettingsIU.SetActive(false);
    }

    public void SettingsON()
    {
        SettingsIU.SetActive(true);
    }
}
