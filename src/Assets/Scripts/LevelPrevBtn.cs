/*
 * Switches from the linked page to its previous page and saves that mission as current, and does
 * nothing on the first page.
 */
using System;
using UnityEngine;

public class LevelPrevBtn : MonoBehaviour
{
    public LevelInfo level;
	// Use this for initialization
	void Start () 
    {
        if (level == null)
        {
            throw new Exception("LevelPrevBtn: not all initialize!");
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        if (level.prev!= null)
        {
            level.gameObject.SetActive(false);
            level.prev.gameObject.SetActive(true);
            // LevelController reopens this page next time.
            PlayerData.SetCurrentMission(level.prev.level);
        }
    }
}
