/*
 * Activates shopPanel and deactivates leveltPanel on click or Escape, and Start throws unless both
 * panels are assigned.
 */
using System;
using UnityEngine;

public class LevelBackBtn : MonoBehaviour {

    public UIPanel shopPanel;
    public UIPanel leveltPanel;
	// Use this for initialization
	void Start () 
    {
        if (leveltPanel == null || shopPanel == null)
        {
            throw new Exception("LevelBackBtn: not all initialize!");
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // Escape takes the same path as a tap.
	    if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClick();
        }
	}

    void OnClick()
    {
        shopPanel.gameObject.SetActive(true);
        leveltPanel.gameObject.SetActive(false);
    }
}
