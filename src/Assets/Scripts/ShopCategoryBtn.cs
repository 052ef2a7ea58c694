using System;
using UnityEngine;

public class ShopCategoryBtn : MonoBehaviour
{
    public LevelingCategoryPanel.Type type;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        // Must be saved before loading, since LevelingController reads it in Start.
        PlayerData.SetLevelingCategoryType(type);
        Application.LoadLevel("Leveling");
    }
}
