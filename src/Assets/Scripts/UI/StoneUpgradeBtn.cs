using System;
using UnityEngine;

public class StoneUpgradeBtn : MonoBehaviour
{
    public StoneUpgradeItem item;

    void Start()
    {
        if (item == null)
        {
            throw new Exception("StoneUpgradeBtn: not all initialize!");
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Click handler; forwards to the assigned StoneUpgradeItem.
    /// </summary>
    void OnClick()
    {
        item.Upgrade();
    }
}
