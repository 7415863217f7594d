/*
 * Restores normal time so the scaled one-second wait can finish, then loads scene 3.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
        Time.timeScale = 1;
        yield return new WaitForSeconds(1);
        Application.LoadLevel(3);
	}	
}
