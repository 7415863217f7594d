/*
 * Counts kills in static fields that outlive scene loads, keeps the best count in PlayerPrefs, and
 * writes both to several Text fields each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillsManager : MonoBehaviour {

    public Text[] KillsDisplay;
    public Text GameOverKillsDispaly;
    public Text[] HighKillStreak;

    public static int currKills;

    public static int killStreak;


    public int DisplayKills;

    // Use this for initialization
    void Awake()
    {
        // Runs before Start zeroes currKills, so it captures the previous run's total for the game
        // over text.
        DisplayKills = currKills;
    }

    void Start () {

        killStreak = PlayerPrefs.GetInt("KillStreak");
        currKills = 0;
	}
	
	// Update is called once per frame
	void Update () {

        if(currKills < 0)
        {
            currKills = 0;
        }

        // Saved before the comparison below, so a new best is stored one frame later.
        PlayerPrefs.SetInt("KillStreak", killStreak);

        if (currKills > killStreak)
        {
            killStreak = currKills;
        }

        GameOverKillsDispaly.text = " " + DisplayKills;
        KillsDisplay[0].text = " " + currKills;
        KillsDisplay[1].text = " " + currKills;
        HighKillStreak[0].text = " " + killStreak;
	}
}
