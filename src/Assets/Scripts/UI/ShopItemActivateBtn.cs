/*
 * Button handler that passes a click to its ShopItem's Activate; Start throws if no item is
 * assigned.
 */
using System;
using UnityEngine;

public class ShopItemActivateBtn : MonoBehaviour
{
    public ShopItem item;

    void Start()
    {
        if (item == null)
        {
            throw new Exception("ShopItemBuyBtn: not all initialize!");
        }
    }

    void Update()
    {
    }

    void OnClick()
    {
        item.Activate();
    }
}
