/*
 * Turns one stone of a lower type into one of a higher type for a price. Update shows the currency
 * icon and covers the upgrade button with a mask when there is no low stone or the high type has
 * reached maxStones. Upgrade repeats that check, then charges coins or cash using the price label.
 * On success it moves one stone from low to high and asks StonesController to move one ability
 * from the low stone to the high one.
 */
using System;
using UnityEngine;

public class StoneUpgradeItem : MonoBehaviour
{
    public StonesController stonesController;
    public StoneItem low;
    public StoneItem high;
    public UILabel priceLabel;
    public UISprite coinsSprite;
    public UISprite cashSprite;
    public ShopItem.PriceType priceType;
    public UIButton upgradeBtn;
    public GameObject maxMask;

    void Start()
    {
        if (stonesController == null || low == null || high == null
            || priceLabel == null || coinsSprite == null || cashSprite == null
            || upgradeBtn == null || maxMask == null)
        {
            throw new Exception("StoneUpgrade: not all initialize!");
        }
    }

    void Update()
    {
        switch (priceType)
        {
            case ShopItem.PriceType.Coins:
                coinsSprite.gameObject.SetActive(true);
                cashSprite.gameObject.SetActive(false);
                break;
            case ShopItem.PriceType.Cash:
                coinsSprite.gameObject.SetActive(false);
                cashSprite.gameObject.SetActive(true);
                break;
        }

        // The same condition as in Upgrade, so the button is shown only when an upgrade could go
        // through.
        if (!low.HasStones() || high.IsMaxPack())
        {
            upgradeBtn.gameObject.SetActive(false);
            maxMask.SetActive(true);
        }
        else
        {
            upgradeBtn.gameObject.SetActive(true);
            maxMask.SetActive(false);
        }
    }

    public void Upgrade()
    {
        if (high.IsMaxPack() || !low.HasStones())
        {
            return;
        }

        // The price label must hold a plain integer or int.Parse throws.
        int currentPrice = int.Parse(priceLabel.text);

        bool isBuyed = false;
        switch (priceType)
        {
            case ShopItem.PriceType.Coins:
                float coins = PlayerData.GetCoins();
                if (coins >= currentPrice)
                {
                    PlayerData.SetCoins(coins - currentPrice);
                    isBuyed = true;
                }
                break;
            case ShopItem.PriceType.Cash:
                float cash = PlayerData.GetCash();
                if (cash >= currentPrice)
                {
                    PlayerData.SetCash(cash - currentPrice);
                    isBuyed = true;
                }
                break;
        }

        if (isBuyed)
        {
            // Dec runs before Inc, so Inc's shared cap check does not block an upgrade when the
            // total is full; e.g. with a cap of 5 and 5 stones, Dec makes 4 and Inc brings it back
            // to 5.
            low.Dec();
            high.Inc();
            // An ability that held a low stone is switched to the high one, so an attached stone
            // is upgraded where it sits.
            stonesController.UpgradeUsedStone(low.type, high.type);
        }
    }
}
