/*
 * Mirrors the upgrade level of three fences into the UI. Each frame it reads currLevel from the
 * FenceCR_1, FenceCR_2 and FenceCR_3 objects found in the scene. For fences 1, 2 and 3 it fills
 * slots 0, 1 and 2 with the matching sprite from AllFences and a "LEVEL n" label. Start finds the
 * fences and resets every slot to level 1 before the first Update polls them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpgradeImageSwap : MonoBehaviour {

    public FenceCR_1 fenceCR_1;
    public FenceCR_2 fenceCR_2;
    public FenceCR_3 fenceCR_3;

    /// <summary>
    /// Sprites indexed by level minus one, so level 5 shows AllFences[4]; with levels checked up to
    /// 8, at least eight sprites are needed.
    /// </summary>
    public Sprite[] AllFences;
    /// <summary>
    /// Slot i of currFence and currText belongs to fence i+1, so both arrays need at least three
    /// elements.
    /// </summary>
    public Image[] currFence;
    public Text[] currText;

    // Use this for initialization
    void Start () {
       
        // These are looked up once, here, and Update reads them every frame without a null check,
        // so each fence type must exist in the scene when Start runs.
        fenceCR_1 = FindObjectOfType<FenceCR_1>();
        fenceCR_2 = FindObjectOfType<FenceCR_2>();
        fenceCR_3 = FindObjectOfType<FenceCR_3>();
         

        currFence[0].sprite = AllFences[0];
        currFence[1].sprite = AllFences[0];
        currFence[2].sprite = AllFences[0];

        currText[0].text = "LEVEL 1";
        currText[1].text = "LEVEL 1";
        currText[2].text = "LEVEL 1";


    }
	
	// Update is called once per frame
	void Update () {
        // Each fence is compared against every level from 1 to 8, and only the block whose level
        // matches writes anything. A level outside 1..8 leaves that slot showing whatever it last
        // displayed. Rewriting the same values every frame is how a level change reaches the UI,
        // with no event or callback involved.
        if (fenceCR_1.currLevel == 1)
        {
            currText[0].text = "LEVEL 1";
            currFence[0].sprite = AllFences[0];

        }
        if (fenceCR_2.currLevel == 1)
        {
            currText[1].text = "LEVEL 1";
            currFence[1].sprite = AllFences[0];

        }
        if (fenceCR_3.currLevel == 1)
        {
            currText[2].text = "LEVEL 1";
            currFence[2].sprite = AllFences[0];

        }

        if(fenceCR_1.currLevel == 2)
        {
            currText[0].text = "LEVEL 2";
            currFence[0].sprite = AllFences[1];
        }
        if (fenceCR_2.currLevel == 2)
        {
            currText[1].text = "LEVEL 2";
            currFence[1].sprite = AllFences[1];
        }
        if (fenceCR_3.currLevel == 2)
        {
            currText[2].text = "LEVEL 2";
            currFence[2].sprite = AllFences[1];
        }

        if (fenceCR_1.currLevel == 3)
        {
            currText[0].text = "LEVEL 3";
            currFence[0].sprite = AllFences[2];
        }
        if (fenceCR_2.currLevel == 3)
        {
            currText[1].text = "LEVEL 3";
            currFence[1].sprite = AllFences[2];
        }
        if (fenceCR_3.currLevel == 3)
        {
            currText[2].text = "LEVEL 3";
            currFence[2].sprite = AllFences[2];
        }

        if (fenceCR_1.currLevel == 4)
        {
            currText[0].text = "LEVEL 4";
            currFence[0].sprite = AllFences[3];
        }
        if (fenceCR_2.currLevel == 4)
        {
            currText[1].text = "LEVEL 4";
            currFence[1].sprite = AllFences[3];
        }
        if (fenceCR_3.currLevel == 4)
        {
            currText[2].text = "LEVEL 4";
            currFence[2].sprite = AllFences[3];
        }

        if (fenceCR_1.currLevel == 5)
        {
            currText[0].text = "LEVEL 5";
            currFence[0].sprite = AllFences[4];
        }
        if (fenceCR_2.currLevel == 5)
        {
            currText[1].text = "LEVEL 5";
            currFence[1].sprite = AllFences[4];
        }
        if (fenceCR_3.currLevel == 5)
        {
            currText[2].text = "LEVEL 5";
            currFence[2].sprite = AllFences[4];
        }
        if (fenceCR_1.currLevel == 6)
        {
            currText[0].text = "LEVEL 6";
            currFence[0].sprite = AllFences[5];
        }
        if (fenceCR_2.currLevel == 6)
        {
            currText[1].text = "LEVEL 6";
            currFence[1].sprite = AllFences[5];
        }
        if (fenceCR_3.currLevel == 6)
        {
            currText[2].text = "LEVEL 6";
            currFence[2].sprite = AllFences[5];
        }
        if (fenceCR_1.currLevel == 7)
        {
            currText[0].text = "LEVEL 7";
            currFence[0].sprite = AllFences[6];
        }
        if (fenceCR_2.currLevel == 7)
        {
            currText[1].text = "LEVEL 7";
            currFence[1].sprite = AllFences[6];
        }
        if (fenceCR_3.currLevel == 7)
        {
            currText[2].text = "LEVEL 7";
            currFence[2].sprite = AllFences[6];
        }
        if (fenceCR_1.currLevel == 8)
        {
            currText[0].text = "LEVEL 8";
            currFence[0].sprite = AllFences[7];
        }
        if (fenceCR_2.currLevel == 8)
        {
            currText[1].text = "LEVEL 8";
            currFence[1].sprite = AllFences[7];
        }
        if (fenceCR_3.currLevel == 8)
        {
            currText[2].text = "LEVEL 8";
            currFence[2].sprite = AllFences[7];
        }
    }
}
