/*
 * Switches from the linked page to its next page and saves that mission as current, and does
 * nothing on the last page.
 */
using System;
using UnityEngine;

public class LevelNextBtn : MonoBehaviour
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
        if (level.next != null)
        {
            level.gameObject.SetActive(false);
            level.next.gameObject.SetActive(true);
            // LevelController reopens this page next time.
            PlayerData.SetCurrentMission(level.next.level);
        }
    }
}
