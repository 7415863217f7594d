using UnityEngine;

public class FriendlyArea : MonoBehaviour {

    public static bool GameOver;

	// Use this for initialization
	void Start () {
        GameOver = false;
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// Any enemy reaching the base ends the game by loading scene 4.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if(coll.tag == "Enemy")
        {
            Application.LoadLevel(4);
            GameOver = true;
        }
    }
}
