/*
 * On start, keeps the screen awake, stops the app from running in the background and, when the
 * player owns no stones, grants a starter set. A click opens the Shop scene.
 */
using System;
using UnityEngine;

public class MainStartBtn : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.runInBackground = false;
        
        var stoneTypes = (StoneItem.Type[])Enum.GetValues(typeof(StoneItem.Type));

        // Any stone type with a positive count ends Start early, so the starter set is given only
        // when every count is zero or less.
        for (int i = 0; i < stoneTypes.Length; ++i)
        {
            var count = PlayerData.GetStoneCount(stoneTypes[i]);
            if (count > 0)
            {
                return;
            }
        }

        // The two blue stones are assigned to MachineGun1 and Rocket1.
        PlayerData.SetStoneCount(StoneItem.Type.Blue, 2);
        PlayerData.SetAbilityStone(ShopItem.Type.MachineGun1, StoneItem.Type.Blue);
        PlayerData.SetAbilityStone(ShopItem.Type.Rocket1, StoneItem.Type.Blue);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick() 
    {
        Application.LoadLevel("Shop");
    }
}
