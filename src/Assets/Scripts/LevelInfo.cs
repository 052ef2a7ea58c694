/*
 * One mission page in a prev/next chain. On start it shows the medal sprite for the saved rating
 * and decides which arrows appear. The next arrow is usable only once this mission is complete and
 * otherwise shows its closed sprite, while the previous arrow appears whenever a previous page
 * exists. LevelNextBtn and LevelPrevBtn move along the prev and next links.
 */
using System;
using UnityEngine;

public class LevelInfo : MonoBehaviour
{

    public Mission level;
    public UILabel titleLabel;
    public UISprite picture;

    public UIButton prevBnt;
    public UISprite prevClose;
    public UIButton nextBnt;
    public UISprite nextClose;

    public UISprite medalMetal;
    public UISprite medalSilver;
    public UISprite medalGold;

    public LevelInfo prev;
    public LevelInfo next;
	// Use this for initialization
	void Start () 
    {
        if (titleLabel == null || picture == null 
            || prevBnt == null || prevClose == null
            || nextBnt == null || nextClose == null
            || medalMetal == null || medalSilver == null || medalGold == null) 
        {
            throw new Exception("LevelInfo: not all initialize!");
        }
        // All medals are hidden first, so Rating.None leaves none visible.
        var medal = PlayerData.GetMissionRating(level);
        medalMetal.gameObject.SetActive(false);
        medalSilver.gameObject.SetActive(false);
        medalGold.gameObject.SetActive(false);
        switch (medal)
        {
            case Rating.Metal:
                medalMetal.gameObject.SetActive(true);
                break;
            case Rating.Silver:
                medalSilver.gameObject.SetActive(true);
                break;
            case Rating.Gold:
                medalGold.gameObject.SetActive(true);
                break;
        }

        if (next != null)
        {
            var state = PlayerData.GetMissionState(level);
            if (state.Equals(State.Complete))
            {
                nextBnt.gameObject.SetActive(true);
                nextClose.gameObject.SetActive(false);
            }
            else
            {
                nextBnt.gameObject.SetActive(false);
                nextClose.gameObject.SetActive(true);
            }
        }
        else
        {
            // The last page shows neither the next button nor its closed sprite.
            nextBnt.gameObject.SetActive(false);
            nextClose.gameObject.SetActive(false);
        }
        if (prev != null)
        {
            prevBnt.gameObject.SetActive(true);
            prevClose.gameObject.SetActive(false);
        }
        else
        {
            // prevClose is hidden in both branches, so the previous page is never shown as locked.
            prevBnt.gameObject.SetActive(false);
            prevClose.gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public enum Rating
    {
        None,
        Metal,
        Silver,
        Gold,
    }
    /// <summary>
    /// LoadingController loads the scene whose name is the current mission's enum name, so each
    /// value's name doubles as a scene name.
    /// </summary>
    public enum Mission
    {
        level0_1,
        level1_1,
        level1_2,
        level1_3,
        level1_4,

        level2_1,
        level2_2,
        level2_3,
        level2_4,

        level3_1,
        level3_2,
        level3_3,
        level3_4,

        level4_1,
        level4_2,
        level4_3,
        level4_4,

        level5_1,
        level5_2,
        level5_3,
        level5_4,
    }

    public enum State
    {
        Incomplete,
        Complete,
    }
}
