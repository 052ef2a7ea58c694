/*
 * Central point for stones: it holds the cap on total stones owned and the lists of stone items
 * and ability slots used to count free stones and to reassign them.
 */
using System;
using UnityEngine;

public class StonesController : MonoBehaviour
{
    public int maxStones;

    public StoneItem[] stones = new StoneItem[0];
    public StoneAbilityItem[] stoneAbilityItems = new StoneAbilityItem[0];

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Adds up the counts of all stone types; with maxStones 6 and counts 2, 3 and 1 the sum equals
    /// the cap, so buying stops.
    /// </summary>
    public bool CanBuyMore()
    {
        int stonesSum = 0;
        foreach (var i in stones)
        {
            stonesSum += i.count;
        }
        return stonesSum < maxStones;
    }

    /// <summary>
    /// Owned minus attached for the type; returns 0 when the type is not among the stones or when
    /// every owned stone is attached.
    /// </summary>
    public int GetAvailableCount(StoneItem.Type stoneType)
    {
        int currentCount = 0;
        foreach (var i in stoneAbilityItems)
        {
            if (i.stoneType.Equals(stoneType))
            {
                currentCount++;
            }
        }

        foreach (var i in stones)
        {
            if (i.type.Equals(stoneType))
            {
                if (i.count > currentCount)
                {
                    return i.count - currentCount;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Changes only the first ability item whose type matches.
    /// </summary>
    public void SetStone(ShopItem.Type type, StoneItem.Type stoneType)
    {
        foreach (var i in stoneAbilityItems)
        {
            if (i.type.Equals(type))
            {
                i.SetStone(stoneType);
                break;
            }
        }
    }

    /// <summary>
    /// Moves only the first ability that holds the from stone.
    /// </summary>
    public void UpgradeUsedStone(StoneItem.Type from, StoneItem.Type to)
    {
        foreach (var i in stoneAbilityItems)
        {
            if (i.stoneType.Equals(from))
            {
                i.SetStone(to);
                break;
            }
        }
    }
}
