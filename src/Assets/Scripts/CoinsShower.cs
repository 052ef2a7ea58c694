using System;
using UnityEngine;

public class CoinsShower : MonoBehaviour
{

    public UILabel label;
	// Use this for initialization
	void Start () 
    {
        if (label == null)
        {
            throw new Exception("CoinsShower: not all initialize!");
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Refreshed every frame; the int cast drops any fractional part.
        label.text = ((int)PlayerData.GetCoins()).ToString();
	}
}
