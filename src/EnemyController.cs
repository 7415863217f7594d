/*
 * Moves an enemy down by EnemySpeed each unpaused frame. While it stands in a fence trigger, its
 * health drains by that fence's damage every frame. At zero health it is destroyed, adding one
 * kill and 10 coins. Fence damage is copied when the trigger is entered, so a later upgrade only
 * affects enemies that enter afterwards.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

    public float maxHealth;
    public float currentHealth;

    public float EnemySpeed;

    /// <summary>
    /// The damage of the fence this enemy touches, set when it enters that fence.
    /// </summary>
    public float currentDamage;

    bool EnemyCollision;

    public GameObject HealthBar;

    CoinCR coinController;

    public FenceCR_1 fenceCR_1;
    public FenceCR_2 fenceCR_2;
    public FenceCR_3 fenceCR_3;

    Animator anim;

	// Use this for initialization
	void Start () {
        // The Inspector's currentHealth becomes the full health used for the bar ratio.
        maxHealth = currentHealth;

        fenceCR_1 = FindObjectOfType<FenceCR_1>();
        fenceCR_2 = FindObjectOfType<FenceCR_2>();
        fenceCR_3 = FindObjectOfType<FenceCR_3>();        

        anim = GetComponent<Animator>();   
	}
	
	// Update is called once per frame
	void Update () {

        anim.SetBool("_EnemyCollision", EnemyCollision);

        // The game is not paused
        if (GameManager.Instance.Paused == false)
        {

            if (EnemyCollision == true)
            {
                DecreaseHealth();
            }

            if (currentHealth < 0)
            {
                currentHealth = 0;
            }

            if (currentHealth > maxHealth)
            {
                currentHealth = maxHealth;
            }

            // Destroy takes effect at the end of the frame, so the kill and the coins are added
            // once.
            if (currentHealth == 0)
            {
                Destroy(gameObject);

                KillsManager.currKills++;
                CoinCR.Currency += 10;
            }

            // Translate is applied per frame and not scaled by deltaTime, so the speed depends on
            // the frame rate.
            transform.Translate(Vector3.down * EnemySpeed);
        }
	}

    void OnTriggerEnter(Collider coll)
    {
        if (GameManager.Instance.Paused == false)
        {
            // Only layer 8 colliders count, and while one is already touched, the damage stays
            // from the first fence entered.
            if(coll.gameObject.layer == 8)
            {
                if (EnemyCollision == false)
                {
                    if (coll.gameObject.tag == "Fence_1")
                    {
                        EnemyCollision = true;
                        currentDamage = fenceCR_1.currDMG_1;
                    }

                    if (coll.gameObject.tag == "Fence_2")
                    {
                        EnemyCollision = true;
                        currentDamage = fenceCR_2.currDMG_2;
                    }

                    if (coll.gameObject.tag == "Fence_3")
                    {
                        EnemyCollision = true;
                        // Fence 3 is hidden until bought, so Start may not have found it.
                        currentDamage = coll.GetComponent<FenceCR_3>().currDMG_3;
                    }
                }
            }     
        }                             
    }

    void OnTriggerExit(Collider coll)
    {
        if (GameManager.Instance.Paused == false)
        {
            if (coll.gameObject.layer == 8)
            {
                // Leaving any layer 8 collider ends the contact, even if another one still
                // overlaps.
                if (EnemyCollision == true)
                {
                    EnemyCollision = false;
                }
            }                           
        }
    }

    void DecreaseHealth()
    {
        currentHealth = currentHealth - currentDamage;

        // Example: with 10 max health and 1 damage, health drops to 9, so the bar's x scale
        // becomes 0.9.
        float calcHealth = currentHealth / maxHealth;

        SetHealthBar(calcHealth);
    }

    public void SetHealthBar(float myHealth)
    {
        HealthBar.transform.localScale = new Vector2(myHealth, HealthBar.transform.localScale.y);

        // The final x scale is clamped to 0..1, so a negative ratio shows an empty bar.
        HealthBar.transform.localScale = new Vector2(Mathf.Clamp(myHealth, 0, 1), HealthBar.transform.localScale.y);

    }
}
