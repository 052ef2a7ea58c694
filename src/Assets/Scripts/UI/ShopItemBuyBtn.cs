/*
 * Button handler that passes a click to its ShopItem's Buy and throws at Start when no item is
 * linked.
 */
using System;
using UnityEngine;

public class ShopItemBuyBtn : MonoBehaviour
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
        item.Buy();
    }
}
