/*
 * Blinks two light objects together, toggling a flag every 1.9 seconds after a 0.9 second delay
 * and applying it each frame.
 */
using UnityEngine;

public class LightBlinking : MonoBehaviour {

    /// <summary>
    /// Needs at least two entries, and only the first two are used.
    /// </summary>
    public GameObject[] DR_Light;

    bool LightSwitch;

	// Use this for initialization
	void Start () {
        InvokeRepeating("BlinkingLight", 0.9f, 1.9f);
	}
	
	// Update is called once per frame
	void Update () {
        if (LightSwitch == true)
        {
            DR_Light[0].SetActive(true);
            DR_Light[1].SetActive(true);
        }

        if (LightSwitch == false)
        {
            DR_Light[0].SetActive(false);
            DR_Light[1].SetActive(false);
        }
    }

    void BlinkingLight()
    {
        LightSwitch = !LightSwitch;
    }
}
