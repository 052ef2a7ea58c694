/*
 * On start, shows only the category panels whose type equals the saved leveling category and hides
 * all others, resetting each panel's local position to zero the same way CategoryBtn does on
 * click.
 */
using UnityEngine;

public class LevelingController : MonoBehaviour
{

    public LevelingCategoryPanel[] categories = new LevelingCategoryPanel[] { };
	// Use this for initialization
	void Start () 
    {
        var type = PlayerData.GetLevelingCategoryType();
        foreach (var cat in categories)
        {
            cat.transform.localPosition = Vector3.zero;
	        if (type == cat.type)
	        {
	            cat.gameObject.SetActive(true);
	        }
	        else
	        {
	            cat.gameObject.SetActive(false);
	        }
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
