/*
 * On start, hides every LevelInfo page and shows one. If the saved current mission matches a page
 * that is incomplete, that page is shown; if it is complete, its next page is shown and saved as
 * current. When no page matches, levels[0] is shown.
 */
using System;
using UnityEngine;

public class LevelController : MonoBehaviour
{

    public LevelInfo[] levels = new LevelInfo[] { };
	// Use this for initialization
	void Start () 
    {
        if (levels.Length == 0)
        {
            throw new Exception("LevelController: not all initialize!");
        }
        var current = PlayerData.GetCurrentMission();
        LevelInfo onShow = null;
        foreach (var level in levels)
        {
            // If several pages share the saved mission, the last one in the array is used.
            if (level.level == current)
            {
                onShow = level;
            }
            level.gameObject.SetActive(false);
        }
        if (onShow == null)
        {
            levels[0].gameObject.SetActive(true);
            return;
        }
        var state = PlayerData.GetMissionState(onShow.level);
        if (state == LevelInfo.State.Incomplete)
        {
            onShow.gameObject.SetActive(true);
        }
        else
        {
            if (onShow.next != null)
            {
                onShow.next.gameObject.SetActive(true);
                PlayerData.SetCurrentMission(onShow.next.level);
            }
            else
            {
                // The last page in the chain stays shown even when its mission is complete.
                onShow.gameObject.SetActive(true);
            }
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
