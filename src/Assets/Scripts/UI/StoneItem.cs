/*
 * Represents one stone type in the shop: how many are owned, how they are bought, and the fixed
 * bonus each type gives. The count is loaded from PlayerData on Start and saved on every Inc and
 * Dec. Buying is limited by StonesController.CanBuyMore, which caps the total across all stone
 * types, not this type alone. IsMaxPack compares only this type's count with the same limit.
 * Update sets the currency icon, the count label and the choice between buy button and max mask
 * every frame.
 */
using System;
using UnityEngine;

public class StoneItem : MonoBehaviour
{
    public enum Type
    {
        None, Blue, Red, Black
    }

    public StonesController stonesController;
    public Type type;
    public int count { get; private set; }

    public UILabel countLabel;
    public UILabel priceLabel;
    public UISprite coinsSprite;
    public UISprite cashSprite;
    public ShopItem.PriceType priceType;
    public UIButton buyBtn;
    public GameObject maxMask;

    /// <summary>
    /// Bonus percentage for each stone type; None, and any value outside the switch, give 0.
    /// </summary>
    public static float StoneBonus(Type stoneType)
    {
        float bonus = 0;
        switch (stoneType)
        {
            case StoneItem.Type.None:
                bonus = 0;
                break;
            case StoneItem.Type.Blue:
                bonus = 25;
                break;
            case StoneItem.Type.Red:
                bonus = 50;
                break;
            case StoneItem.Type.Black:
                bonus = 75;
                break;
        }
        return bonus;
    }

    void Start()
    {
        if(stonesController == null || priceLabel == null || coinsSprite == null || cashSprite == null
            || buyBtn == null || maxMask == null)
        {
            throw new Exception("StoneItem: not all initialize!");
        }

        // A stone type never saved starts at 0.
        count = PlayerData.GetStoneCount(type);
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

        countLabel.text = count.ToString();
        // The button follows the shared cap, so reaching the total limit hides the buy button on
        // every stone item at once.
        if (!CanBuyMore())
        {
            buyBtn.gameObject.SetActive(false);
            maxMask.SetActive(true);
        }
        else
        {
            buyBtn.gameObject.SetActive(true);
            maxMask.SetActive(false);
        }
    }

    public void Buy()
    {
        // The shared cap is checked again before any charge, so a click cannot go past it.
        if (!CanBuyMore())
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
            Inc();
        }
    }

    /// <summary>
    /// Adds one stone without charging; upgrades also call it. It does nothing once the shared cap
    /// is reached. StoneUpgradeItem calls Dec on the lower stone first, which lowers the total so
    /// this check passes even when the cap was full.
    /// </summary>
    public void Inc()
    {
        if (!CanBuyMore())
        {
            return;
        }

        count++;
        // If this increment reaches the cap, the buy button is hidden right away instead of
        // waiting for the next Update.
        if (!CanBuyMore())
        {
            buyBtn.gameObject.SetActive(false);
            maxMask.SetActive(true);
        }

        PlayerData.SetStoneCount(type, count);
    }

    /// <summary>
    /// Removes one stone but never goes below zero, so calling it with no stones saves 0 rather
    /// than -1.
    /// </summary>
    public void Dec()
    {
        count--;
        if (!HasStones())
        {
            count = 0;
        }
        PlayerData.SetStoneCount(type, count);
    }

    /// <summary>
    /// Compares only this type's count with the shared maxStones.
    /// </summary>
    public bool IsMaxPack()
    {
        return count >= stonesController.maxStones;
    }

    public bool HasStones()
    {
        return count > 0;
    }

    private bool CanBuyMore()
    {
        return stonesController.CanBuyMore();
    }
}
