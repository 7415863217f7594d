/*
 * Waits three seconds after this object starts, then loads scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Awake : MonoBehaviour {

	IEnumerator Start () {
        yield return new WaitForSeconds(3);
        Application.LoadLevel(1);
	}
}
