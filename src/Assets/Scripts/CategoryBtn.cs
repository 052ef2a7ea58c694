/*
 * On click, shows only the category panels whose type equals showType and hides all others, first
 * resetting each panel's local position to zero.
 */
using System;
using UnityEngine;

public class CategoryBtn : MonoBehaviour {

    public LevelingCategoryPanel.Type showType;
    public LevelingCategoryPanel[] categories = new LevelingCategoryPanel[] { };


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
        foreach (var cat in categories)
        {
            cat.gameObject.transform.localPosition = Vector3.zero;
            // Several panels may share showType, and all of them are shown.
            if (cat.type == showType)
            {
                cat.gameObject.SetActive(true);
            }
            else
            {
                cat.gameObject.SetActive(false);
            }
        }
    }
}
