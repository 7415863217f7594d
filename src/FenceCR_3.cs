/*
 * Tracks the third fence's level, damage and next upgrade price, shows the price, and feeds one
 * Animator boolean per level every frame. EnemyController reads currDMG_3 from the touched
 * collider, because this fence starts hidden until Fence_3_Manager activates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FenceCR_3 : MonoBehaviour {

    public float currDMG_3;
    /// <summary>
    /// This price is static and shared, while the level flags below are per instance.
    /// </summary>
    public static int moneyRequired_3_MY;

    public bool Level_1;
    public bool Level_2;
    public bool Level_3;
    public bool Level_4;
    public bool Level_5;
    public bool Level_6;
    public bool Level_7;
    public bool Level_8;

    public int currLevel;

    UpgradeManager UpgradeCR;

    public Animator anim;

    public Text myCoin;

    // Use this for initialization
    void Start()
    {

        Level_1 = true;

        currLevel = 1;

        currDMG_3 = 1;
        // Start runs when the object first becomes active, so the values are set once the fence is
        // unlocked.
        moneyRequired_3_MY = 400;

        anim = GetComponent<Animator>();

        UpgradeCR = FindObjectOfType<UpgradeManager>();
    }

    // Update is called once per frame
    void Update()
    {
        myCoin.text = "" + moneyRequired_3_MY;


        // Sent before the flags are recomputed below, so a level change reaches the Animator one
        // frame later.
        anim.SetBool("_leve_1", Level_1);
        anim.SetBool("_leve_2", Level_2);
        anim.SetBool("_leve_3", Level_3);
        anim.SetBool("_leve_4", Level_4);
        anim.SetBool("_leve_5", Level_5);
        anim.SetBool("_leve_6", Level_6);
        anim.SetBool("_leve_7", Level_7);
        anim.SetBool("_leve_8", Level_8);

        // Each pair leaves only the flag matching currLevel true, and after level 8 all flags are
        // false.
        if (currLevel == 1)
        {
            Level_1 = true;
        }

        if (currLevel != 1)
        {
            Level_1 = false;
        }


        if (currLevel == 2)
        {
            Level_2 = true;
        }

        if (currLevel != 2)
        {
            Level_2 = false;
        }

        if (currLevel == 3)
        {
            Level_3 = true;
        }

        if (currLevel != 3)
        {
            Level_3 = false;
        }


        if (currLevel == 4)
        {
            Level_4 = true;
        }

        if (currLevel != 4)
        {
            Level_4 = false;
        }


        if (currLevel == 5)
        {
            Level_5 = true;
        }

        if (currLevel != 5)
        {
            Level_5 = false;
        }


        if (currLevel == 6)
        {
            Level_6 = true;
        }

        if (currLevel != 6)
        {
            Level_6 = false;
        }

        if (currLevel == 7)
        {
            Level_7 = true;
        }

        if (currLevel != 7)
        {
            Level_7 = false;
        }

        if (currLevel == 8)
        {
            Level_8 = true;
        }

        if (currLevel != 8)
        {
            Level_8 = false;
        }

    }

    /// <summary>
    /// Example: from level 1, damage 1 becomes 1.3 and the price 400 becomes 600. No upper level is
    /// enforced.
    /// </summary>
    public void FenceUpgrade()
    {
        currDMG_3 = currDMG_3 + .3f;
        moneyRequired_3_MY += 200;
        currLevel++;
    }

}
