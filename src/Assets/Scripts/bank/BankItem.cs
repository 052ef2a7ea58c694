/*
 * One bank entry. SetInfo fills its price and bounty labels from the store query, hides the mask
 * and enables the button. Buy passes androidItemId to the bank, and ApplyBounty adds the bounty
 * label's number to coins or cash according to priceType.
 */
using System;
using UnityEngine;

public class BankItem : MonoBehaviour
{

	public BankController bank;
    public UIButton button;
    public UISprite inactiveMask;
    public UILabel price;
    public UILabel bounty;
    public ShopItem.PriceType priceType;

    public string androidItemId = "android.test.purchased";


	// Use this for initialization
	void Start () 
    {
        if (bank == null || button == null || inactiveMask == null || price == null || bounty == null)
        {
            throw new Exception("BankItem: not all initialize!");
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void SetInfo(string price, string bounty)
    {
        this.price.text = price;
        this.bounty.text = bounty;
        inactiveMask.gameObject.SetActive(false);
        button.collider.enabled = true;
    }

    public void Buy()
    {
        bank.BuyAndroidItem(androidItemId);
    }

    public void ApplyBounty()
    {
        // The bounty label holds the store description set by SetInfo, so that description must be
        // integer text or int.Parse throws.
        var value = int.Parse(bounty.text);
        switch (priceType)
        {
            case ShopItem.PriceType.Coins:
                var coins = PlayerData.GetCoins();
                PlayerData.SetCoins(coins + value);
                break;
            case ShopItem.PriceType.Cash:
                var cash = PlayerData.GetCash();
                PlayerData.SetCash(cash + value);
                break;
        }
    }
}
