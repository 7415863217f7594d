/*
 * A bomb placed at a spawn point that destroys enemies touching its trigger and then removes
 * itself. Each frame its explosion volume follows the shared music toggle, at 0.7 or 0.
 */
using UnityEngine;
using System.Collections;

public class Bombs : MonoBehaviour {

    public Transform spawnLifePoint;

    private bool BombBlast;
    private bool bombBlast;

    public BackgroundMUSIC_CR BG_CR;

    public AudioSource _explosion;
    public AudioClip Explosion;

    Animator anim;

	// Use this for initialization
	void Start () {

        BG_CR = FindObjectOfType<BackgroundMUSIC_CR>();

        _explosion = gameObject.GetComponent<AudioSource>();

        // Takes x and z from the spawn point but keeps the bomb's own height.
        transform.position = new Vector3(spawnLifePoint.position.x,transform.position.y,spawnLifePoint.position.z);
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

        if(BG_CR.Musiic_ON_OFF == true)
        {
            UnMute();
        }
        if(BG_CR.Musiic_ON_OFF == false)
        {
            Mute();
        }
	}

    /// <summary>
    /// Runs as a coroutine. The 0.2 second delay lets the blast animation start before the enemy is
    /// removed, and disabling the collider stops further triggers. The last 2 seconds let the sound
    /// and animation finish.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Enemy")
        {
            anim.SetBool("_BombBlast", true);
            yield return new WaitForSeconds(0.2f);
            _explosion.PlayOneShot(Explosion);
            // The enemy may have died at a fence during the wait.
            if (coll != null)
            {
                Destroy(coll.gameObject);
            }
            _explosion.volume = 0.7f;
           
            gameObject.GetComponent<BoxCollider>().enabled = false;

            yield return new WaitForSeconds(2);
            Destroy(gameObject);
        }
    }

    public void Mute()
    {
        _explosion.volume = 0f;
    }

    public void UnMute()
    {
        _explosion.volume = 0.7f;
    }
}
