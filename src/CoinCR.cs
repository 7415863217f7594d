/*
 * Holds the player's coins in a static field shared by every script. The value is loaded from
 * PlayerPrefs at start, shown in two Texts and written back every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinCR : MonoBehaviour {

    public static int Currency;

    public Text currencyText;
    public Text Upgrade_currencyText;

	// Use this for initialization
	void Start () {
        Currency = PlayerPrefs.GetInt("currentCurrency");
	}
	
	// Update is called once per frame
	void Update () {

        if (Currency < 0)
        {
            Currency = 0;
        }

        currencyText.text = "" + Currency;
        Upgrade_currencyText.text = " " + Currency;

        PlayerPrefs.SetInt("currentCurrency", Currency);
	}

    public void minusCoins(int MoneyOut)
    {
        // The total may drop below zero here, and the next Update clamps it to 0.
        Currency -= MoneyOut;
        PlayerPrefs.SetInt("currentCurrency", Currency);
    }

    public static void Reset()
    {
        Currency = 0;
        PlayerPrefs.SetInt("currentCurrency", Currency);
    }
}
