/*
 * Click handler that calls Buy on its StoneItem and throws at Start if none is assigned.
 */
using System;
using UnityEngine;

public class StoneItemBuyBtn : MonoBehaviour
{
    public StoneItem item;

    void Start()
    {
        if (item == null)
        {
            throw new Exception("StoneItemBuyBtn: not all initialize!");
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
