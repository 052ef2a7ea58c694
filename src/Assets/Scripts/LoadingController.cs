/*
 * Shows a random hint, waits one second, and then loads Shop if PlayerData.backToShop is set,
 * clearing the flag first, or otherwise the scene named after the current mission.
 */
using System;
using System.Collections;
using UnityEngine;

public class LoadingController : MonoBehaviour
{
    public UILabel help;
    public String[] helps = new String[] { };
	// Use this for initialization
	IEnumerator Start () 
    {
        if (help == null || helps.Length == 0)
        {
            throw new Exception("LoadingController: not all initialize!");
        }
        // With integer arguments Random.Range excludes the upper bound, so the index runs from 0
        // to helps.Length - 1.
        help.text = helps[UnityEngine.Random.Range(0, helps.Length)];
        yield return new WaitForSeconds(1);
        if (PlayerData.backToShop)
        {
            Debug.Log(PlayerData.backToShop);
            PlayerData.backToShop = false;
            Application.LoadLevel("Shop");
        }
        else
        {
            var currentMission = PlayerData.GetCurrentMission();
            Application.LoadLevel(currentMission.ToString());
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
