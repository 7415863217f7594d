/*
 * Controls buying the third fence. The fence stays hidden behind a locked panel until the wave
 * number reaches 5. Then an unlock panel priced at 600 coins appears, whose button is enabled only
 * when enough coins are held. Buying deducts the price through CoinCR and shows the owned-fence
 * panel with Fence_3 active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fence_3_Manager : MonoBehaviour {

    public bool locked;
    public bool Unlock;

    public Text unlock_Text;

    public GameObject MyManager;
    public GameObject LockManager;
    public GameObject UnlockManager;

    public static int moneyRequired_3;
    public int Money;
    public int MoneyConstant;

    public bool _unlocked;

    public Button Unlock_BT;

    WaveManager WaveCR;
    public GameObject Fence_3;

	// Use this for initialization
	void Start () {

        WaveCR = FindObjectOfType<WaveManager>();

        locked = true;

        // Hidden before the fence's own Start can run.
        Fence_3.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

        Money = CoinCR.Currency;

        unlock_Text.text = "" + moneyRequired_3;

        if (locked == true)
        {
            LockManager.SetActive(true);
            MyManager.SetActive(false);
            UnlockManager.SetActive(false);
        }

        // The blocks run in order, so when several flags are set, the last block decides which
        // panel stays active.
        if(Unlock == true)
        {
            LockManager.SetActive(false);
            MyManager.SetActive(false);
            UnlockManager.SetActive(true);
            moneyRequired_3 = 600;
        }

        if(_unlocked == true)
        {
            LockManager.SetActive(false);
            MyManager.SetActive(true);
            UnlockManager.SetActive(false);

            Fence_3.SetActive(true);
        }

        // Runs every frame once the wave is reached, so the button state keeps up with the coin
        // total.
        if(WaveCR.WaveNumber >= 5)
        {
            Unlock = true;
            _fence_3();
        }
    }

    public void _fence_3()
    {
        if (UnlockManager.activeSelf == true)
        {
            // Example: 650 coins gives 50, an enabled button and coinText[0], while 500 gives
            // -100, a disabled button and coinText[1].
            MoneyConstant = Money - moneyRequired_3;
            Debug.Log(MoneyConstant);

            if (Money >= moneyRequired_3)
            {
                Unlock_BT.interactable = true;
                unlock_Text.color = FindObjectOfType<UpgradeManager>().coinText[0];               
            }

            if (Money < moneyRequired_3)
            {
                Unlock_BT.interactable = false;
                unlock_Text.color = FindObjectOfType<UpgradeManager>().coinText[1];
            }

            if (MoneyConstant < 0)
            {
                Unlock_BT.interactable = false;
                unlock_Text.color = FindObjectOfType<UpgradeManager>().coinText[1];
            }
        }
        
    }

    /// <summary>
    /// Sets _unlocked, whose block in Update activates the fence and its panel from the next frame
    /// on.
    /// </summary>
    public void UnlockFence_3()
    {
        FindObjectOfType<CoinCR>().minusCoins(moneyRequired_3);

        _unlocked = true;

        Unlock = false;

        locked = false;
    }
}
