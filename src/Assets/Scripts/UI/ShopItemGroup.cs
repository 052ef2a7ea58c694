/*
 * Holds the shop items of one ability type and applies operations to all of them together.
 */
using System;
using UnityEngine;

public class ShopItemGroup : MonoBehaviour
{
    public ShopItem[] items = new ShopItem[0];

    void Start()
    {
    }

    void Update()
    {
    }

    public void DeactivateAll()
    {
        foreach (var i in items)
        {
            i.Deactivate();
        }
    }

    public void HideBuyBtnAll()
    {
        foreach (var i in items)
        {
            i.HideBuyBtn();
        }
    }

    /// <summary>
    /// Reads saved states from PlayerData instead of the items' own state, so the result is valid
    /// even before the items' Start has run; an empty group returns false.
    /// </summary>
    public bool HasActive()
    {
        foreach (var i in items)
        {
            var state = PlayerData.GetAbilityState(i.type, i.level);
            if (state.Equals(ShopItem.State.Active))
            {
                return true;
            }
        }

        return false;
    }
}
