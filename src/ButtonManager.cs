/*
 * Button handlers that load scenes by build index, quit the app, or open the settings panel.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour {

    public GameObject SettingsUI;

	// Use this for initialization
	void Start () {
	
	}

    public void Home()
    {        
        Application.LoadLevel(1);       
    }

    public void Game_1()
    {
        Application.LoadLevel(5);
    }

    public void GameOver()
    {
        Application.LoadLevel(4);
    }

    public void Instructions()
    {
        Application.LoadLevel(2);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Settings_BT()
    {
        // Looked up on each click, so it reaches whichever SettingsManager instance survived scene
        // loads.
        FindObjectOfType<SettingsManager>().SettingsON();
    }
}
