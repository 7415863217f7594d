using UnityEngine;

/// <summary>
/// Quit confirmation box, hidden at start and shown or hidden by buttons.
/// </summary>
public class QuitDialogueBox : MonoBehaviour {

    public GameObject _quitBox;

	// Use this for initialization
	void Start () {

        _quitBox.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void QuitOn()
    {
        _quitBox.SetActive(true);
    }

    public void Close_BT()
    {
        _quitBox.SetActive(false);
    }

    public void QuitApp()
    {
        Application.Quit();
    }
}
