/*
 * Drives the three fence upgrade buttons from the coin balance. Every frame Update copies the
 * static upgrade costs and CoinCR.Currency into fields. Each FenceUpgradeManager method then makes
 * its button interactable and tints that fence's coin label with coinText[0] when the balance
 * covers the cost, or disables it with coinText[1] otherwise. The Upgrade_Fence methods only act
 * while their button is interactable, so they depend on the flags set in the latest Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour {

    public int MoneyRequired_1;
    public int MoneyRequired_2;
    public int MoneyRequired_3;
    public int Money;
    public int MoneyConstant;

    /// <summary>
    /// All three start non-interactable in Start and are enabled only by the per-frame
    /// affordability checks.
    /// </summary>
    public Button fence_1, fence_2, fence_3;

    CoinCR coinController;
    FenceCR_1 fenceCR_1;
    FenceCR_2 fenceCR_2;
    FenceCR_3 fenceCR_3;
    Fence_3_Manager fence_3_manager;

    public GameObject Fence3_UP;

    /// <summary>
    /// Index 0 is the affordable tint and index 1 the unaffordable one, so at least two colors are
    /// needed.
    /// </summary>
    public Color[] coinText;
    

    // Use this for initialization
    void Start () {
        fenceCR_1 = FindObjectOfType<FenceCR_1>();
        fenceCR_2 = FindObjectOfType<FenceCR_2>();
        fenceCR_3 = FindObjectOfType<FenceCR_3>();

        fence_3_manager = FindObjectOfType<Fence_3_Manager>();
        coinController = FindObjectOfType<CoinCR>();

        fence_1.interactable = false;
        fence_2.interactable = false;
        fence_3.interactable = false;
    }

    // Update is called once per frame
    void Update () {
        MoneyRequired_1 = FenceCR_1.moneyRequired_1;
        MoneyRequired_2 = FenceCR_2.moneyRequired_2;
        MoneyRequired_3 = FenceCR_3.moneyRequired_3_MY;

        Money = CoinCR.Currency;

        FenceUpgradeManager_1();
        FenceUpgradeManager_2();
        FenceUpgradeManager_3();
    }

    public void Upgrade_Fence1()
    {
        if (fence_1.interactable == true)
        {
            // The upgrade is applied before the coins are taken. The amount charged is the cost
            // cached in the latest Update, not a value read after FenceUpgrade runs.
            fenceCR_1.FenceUpgrade();
            coinController.minusCoins(MoneyRequired_1);
            Debug.Log(MoneyRequired_1);
        }
       
    }

    public void Upgrade_Fence2()
    {
        if (fence_2.interactable == true)
        {
            fenceCR_2.FenceUpgrade();
            coinController.minusCoins(MoneyRequired_2);
            Debug.Log(MoneyRequired_2);
        }
        
    }

    public void Upgrade_Fence3()
    {
        if (fence_3.interactable == true)
        {
            fenceCR_3.FenceUpgrade();
            coinController.minusCoins(MoneyRequired_3);
            Debug.Log(MoneyRequired_3);
        }
       
    }

    //Fence1 Update & Texture Color
    public void FenceUpgradeManager_1()
    {
       
        // MoneyConstant is the balance left after paying; below 0 the upgrade can't be afforded.
        MoneyConstant = Money - MoneyRequired_1;

        // The checks run in order and the later ones override the first.
        if (Money >= MoneyRequired_1)
        {
            fence_1.interactable = true;
            fenceCR_1.myCoin.color = coinText[0];
        }
        // Example: with Money 50 and cost 80, the first check fails and this one fails because
        // Money is positive. The next check then disables the button, since 50 - 80 = -30. With
        // Money 100, the button stays enabled with the coinText[0] tint.
        if (Money < MoneyRequired_1 && Money <= 0)
        {
            fence_1.interactable = false;
            fenceCR_1.myCoin.color = coinText[1];
        }
        if (MoneyConstant < 0)
        {
            fence_1.interactable = false;
            fenceCR_1.myCoin.color = coinText[1];
        }
        
    }

    //Fence2 Update & Texture Color
    public void FenceUpgradeManager_2()
    {
        // MoneyConstant is shared by all three checks, so after Update it holds fence 3's result
        // when that fence is unlocked and fence 2's otherwise.
        MoneyConstant = Money - MoneyRequired_2;

        if (Money >= MoneyRequired_2)
        {
            fence_2.interactable = true;
            fenceCR_2.myCoin.color = coinText[0];
        }
        if (Money < MoneyRequired_2 && Money <= 0)
        {
            fence_2.interactable = false;
            fenceCR_2.myCoin.color = coinText[1];
        }
        if (MoneyConstant < 0)
        {
            fence_2.interactable = false;
            fenceCR_2.myCoin.color = coinText[1];
        }

    }

    public void FenceUpgradeManager_3()
    {
        // While fence 3 is locked nothing here runs, so its button keeps the state it last had.
        // Before any unlock, that is the disabled state set in Start.
        if (fence_3_manager._unlocked == true)
        {
            MoneyConstant = Money - MoneyRequired_3;
            Debug.Log(MoneyConstant);
            if (Money >= MoneyRequired_3)
            {
                fence_3.interactable = true;
                fenceCR_3.myCoin.color = coinText[0];
            }
            if (Money < MoneyRequired_3 && Money <= 0)
            {
                fence_3.interactable = false;
                fenceCR_3.myCoin.color = coinText[1];
            }
            if (MoneyConstant < 0)
            {
                fence_3.interactable = false;
                fenceCR_3.myCoin.color = coinText[1];
            }
        }
       
    }



}
