/*
 * Drives one buyable ability level in the shop and keeps its Inactive, Buyed or Active state in
 * step with PlayerData. On Start it restores the saved state, or makes a default item Active when
 * no item in its group is saved as Active. If the item is owned, it unlocks itself and its next
 * level, then shows the widgets that match its state. Buy charges coins or cash using the number
 * shown in the price label. On success it deactivates the group's items before marking this one
 * Active. Every state change goes through SetState, which updates the widgets and saves only when
 * the state actually changes.
 */
using System;
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    public enum Type
    {
        MachineGun1, MachineGun2, MachineGun3,
        Rocket1, Rocket2, Rocket3,
        AOERockets, AOEFlamethrower,
        Heal, Reload, Shield, SlowDown
    }

    public enum Level
    {
        Level1, Level2, Level3, Level4, Level5
    }

    public enum State
    {
        Inactive, Buyed, Active
    }

    public enum PriceType
    {
        Coins, Cash
    }

    /// <summary>
    /// Type and level come from the linked Leveling item and together form this item's PlayerData
    /// key.
    /// </summary>
    public Type type { get { return item.type; } }
    public Level level { get { return item.level; } }
    /// <summary>
    /// Written only in Start and SetState.
    /// </summary>
    public State state { get; private set; }

    public Leveling item;

    public bool isDefault = false;
    /// <summary>
    /// Level that is opened once this one is owned; may be null, in which case nothing more is
    /// unlocked.
    /// </summary>
    public ShopItem nextLevelItem;

    public UISprite closeSprite;
    public UISprite itemCloseSprite;
    public ShopItemGroup allItemsInType;
    public ShopPanelController shopPanel;

    public UIButton activateBtn;
    public UIButton buyBtn;
    public UISprite activeSprite;

    public UILabel priceLabel;
    public UISprite coinsSprite;
    public UISprite cashSprite;
    public PriceType priceType;

    void Start()
    {
        // Every widget reference must be set in the inspector; a missing one throws here instead
        // of causing a null reference later.
        if (item == null || closeSprite == null || itemCloseSprite == null
            || allItemsInType == null || shopPanel == null || activateBtn == null
            || buyBtn == null || activeSprite == null || priceLabel == null
            || coinsSprite == null || cashSprite == null)
        {
            throw new Exception("ShopItem: not all initialize!");
        }

        // HasActive reads saved states rather than the items' fields, so the check gives the same
        // answer whichever item's Start runs first; a fresh group gets this default item saved as
        // Active.
        if (isDefault && !allItemsInType.HasActive())
        {
            state = State.Active;
            PlayerData.SetAbilityState(type, level, state);
        }
        else
        {
            state = PlayerData.GetAbilityState(type, level);
        }

        // Owned items drop their lock cover and open the next level.
        if (state.Equals(State.Buyed) || state.Equals(State.Active))
        {
            Open();
            if (nextLevelItem != null)
            {
                nextLevelItem.Open();
            }
        }
        else
        {
            activateBtn.gameObject.SetActive(false);
        }

        // Passing the current state only lays out the widgets, because SetState saves only when
        // the state differs.
        SetState(state);
    }

    /// <summary>
    /// The currency icon is set again every frame, so a priceType changed at runtime shows up at
    /// once.
    /// </summary>
    void Update()
    {
        switch (priceType)
        {
            case PriceType.Coins:
                coinsSprite.gameObject.SetActive(true);
                cashSprite.gameObject.SetActive(false);
                break;
            case PriceType.Cash:
                coinsSprite.gameObject.SetActive(false);
                cashSprite.gameObject.SetActive(true);
                break;
        }
    }

    public void Open()
    {
        closeSprite.gameObject.SetActive(false);
        activateBtn.gameObject.SetActive(true);
    }

    public void Buy()
    {
        // The price is taken from the label text, so the label must hold a plain integer or
        // int.Parse throws.
        int currentPrice = int.Parse(priceLabel.text);

        bool isBuyed = false;
        switch (priceType)
        {
            case PriceType.Coins:
                float coins = PlayerData.GetCoins();
                // The purchase succeeds only when the balance covers the price; e.g. 120 coins and
                // a price of 100 leave 20.
                if (coins >= currentPrice)
                {
                    PlayerData.SetCoins(coins - currentPrice);
                    isBuyed = true;
                }
                break;
            case PriceType.Cash:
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
            // Deactivate changes only Active items to Buyed, so the group's previous Active item
            // steps down and this item becomes the Active one.
            allItemsInType.DeactivateAll();
            SetState(State.Active);

            if (nextLevelItem != null)
            {
                nextLevelItem.Open();
            }
        }
    }

    public void Activate()
    {
        // Closes the open buy button on every shop item in every group before this item decides
        // what to show.
        shopPanel.HideBuyBtnAll();

        // Unowned item: the activate button is swapped for the buy button. While the lock cover is
        // still shown, the buy button stays visible but its collider is off, so it cannot be
        // clicked.
        if (state.Equals(State.Inactive))
        {
            activateBtn.gameObject.SetActive(false);
            buyBtn.gameObject.SetActive(true);

            if (closeSprite.gameObject.activeSelf)
            {
                buyBtn.collider.enabled = false;
            }
        }
        else
        {
            // Owned item: it becomes the group's Active one without any charge.
            allItemsInType.DeactivateAll();
            SetState(State.Active);
        }
    }

    /// <summary>
    /// Only an Active item drops to Buyed; Inactive and Buyed items stay as they are.
    /// </summary>
    public void Deactivate()
    {
        if (state.Equals(State.Active))
        {
            SetState(State.Buyed);
        }
    }

    /// <summary>
    /// Turns the buy collider back on and re-lays out the current state; every state layout hides
    /// the buy button.
    /// </summary>
    public void HideBuyBtn()
    {
        buyBtn.collider.enabled = true;
        SetState(state);
    }

    /// <summary>
    /// The Inactive layout leaves closeSprite untouched, so a locked item keeps its cover, while
    /// Buyed and Active both remove it.
    /// </summary>
    private void SetState(State s)
    {
        switch (s)
        {
            case State.Inactive:
                activeSprite.gameObject.SetActive(false);
                buyBtn.gameObject.SetActive(false);
                itemCloseSprite.gameObject.SetActive(true);
                activateBtn.gameObject.SetActive(true);
                break;
            case State.Buyed:
                activeSprite.gameObject.SetActive(false);
                buyBtn.gameObject.SetActive(false);
                activateBtn.gameObject.SetActive(true);
                closeSprite.gameObject.SetActive(false);
                itemCloseSprite.gameObject.SetActive(false);
                break;
            case State.Active:
                activateBtn.gameObject.SetActive(true);
                buyBtn.gameObject.SetActive(false);
                activeSprite.gameObject.SetActive(true);
                closeSprite.gameObject.SetActive(false);
                itemCloseSprite.gameObject.SetActive(false);
                break;
        }

        if (!s.Equals(state))
        {
            state = s;
            PlayerData.SetAbilityState(type, level, state);
        }
    }
}
