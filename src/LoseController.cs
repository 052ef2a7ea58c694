/*
 * On start, pauses without the pause panel, fills the labels with kills and bullet cost, shows
 * nothing earned, takes the bullet cost from the saved coins, and lowers the generator energy by
 * energyReduce.
 */
using UnityEngine;
using System;

public class LoseController : MonoBehaviour 
{
	public PauseController pauseController;
	public UILabel killed;
	public UILabel spent;
	public UILabel earned;
	public UILabel bonus;
	public float energyReduce;

	void Start () 
	{
		if (pauseController == null ||
		    killed == null ||
		    spent == null ||
		    earned == null ||
		    bonus == null)
		{
			throw new Exception("LoseController: not all initialize!");
		}

		pauseController.PauseGameWithoutPanel ();
		killed.text = PlayerData.zombiesKill.ToString ();
		spent.text = ((int)PlayerData.bulletsCost).ToString ();
		earned.text = "0";
		bonus.text = "0";

		float coins = PlayerData.GetCoins ();
		coins -= PlayerData.bulletsCost;
		// Example: 40 coins with 55 spent on bullets leave 0, not -15.
		if (coins < 0.0f) {
			coins = 0.0f;
		}
		PlayerData.SetCoins (coins);

		float energy = PlayerData.GetGeneratorEnergy ();
		PlayerData.SetGeneratorEnergy (energy - energyReduce);
	}
	
	void Update () 
	{
	
	}
}
