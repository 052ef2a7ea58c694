/*
 * Click handler that sends its stone type to the StoneSelector, which closes the panel and
 * attaches that stone to the ability being edited.
 */
using System;
using UnityEngine;

public class StoneSelectBtn : MonoBehaviour
{
    public StoneItem.Type type;
    public StoneSelector stoneSelector;

    void Start()
    {
        if (stoneSelector == null)
        {
            throw new Exception("StoneSelectBtn: not all initialize!");
        }
    }

    void Update()
    {
    }

    void OnClick()
    {
        stoneSelector.SelectStone(type);
    }
}
