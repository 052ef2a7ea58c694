/*
 * On start, pauses without the pause panel and fills the result labels. It then rates the round by
 * profit, which is zombie earnings minus bullet cost, against three thresholds, and the rating
 * picks a bonus and a mark sprite. It adds the bonus to the money and saves it as coins, marks the
 * current mission complete, raises the stored rating if the new one is better, and lowers the
 * generator energy by energyReduce.
 */
using UnityEngine;
using System;

public class WinController : MonoBehaviour 
{
	public PauseController pauseController;
	public UILabel killed;
	public UILabel spent;
	public UILabel earned;
	public UILabel bonus;
	public UISprite metalMark;
	public UISprite silverMark;
	public UISprite goldMark;
	public float energyReduce;

	public float metalBonus = 10.0f;
	public float silverBonus = 100.0f;
	public float goldBonus = 1000.0f;

	public float minForMetal = 100.0f;
	public float minForSilver = 500.0f;
	public float minForGold = 1000.0f;

	void Start () 
	{
		if (pauseController == null ||
		    killed == null ||
		    spent == null ||
		    earned == null ||
		    bonus == null ||
		    metalMark == null ||
		    silverMark == null ||
		    goldMark == null)
		{
			throw new Exception("WinController: not all initialize!");
		}

		pauseController.PauseGameWithoutPanel ();
		metalMark.gameObject.SetActive (false);
		silverMark.gameObject.SetActive (false);
		goldMark.gameObject.SetActive (false);
		killed.text = PlayerData.zombiesKill.ToString ();
		spent.text = ((int)PlayerData.bulletsCost).ToString ();
		earned.text = ((int)(PlayerData.zombiesCost)).ToString ();
		float money = (PlayerData.zombiesCost - PlayerData.bulletsCost);
		float bonusCoins = 0;
		LevelInfo.Rating rating = LevelInfo.Rating.None;
		// Tiers are checked from highest to lowest, so at most one applies. With the defaults, a
		// profit of 600 earns Silver and a bonus of 100, while 99 earns no rating and no bonus.
		if (money >= minForGold) {
			bonusCoins = goldBonus;
			rating = LevelInfo.Rating.Gold;
			goldMark.gameObject.SetActive(true);
		} else if (money >= minForSilver) {
			bonusCoins = silverBonus;
			rating = LevelInfo.Rating.Silver;
			silverMark.gameObject.SetActive(true);
		} else if (money >= minForMetal) {
			bonusCoins = metalBonus;
			rating = LevelInfo.Rating.Metal;
			metalMark.gameObject.SetActive(true);
		}
		bonus.text = ((int)bonusCoins).ToString ();

		LevelInfo.Mission mission = PlayerData.GetCurrentMission ();
		// The saved coins become PlayerData.money plus the bonus.
		PlayerData.SetCoins (PlayerData.money + bonusCoins);
		PlayerData.SetMissionState (mission, LevelInfo.State.Complete);
		if (!rating.Equals (LevelInfo.Rating.None)) {
			LevelInfo.Rating currentRating = PlayerData.GetMissionRating(mission);
			// A stored Metal is replaced by any new rating, Metal included; a stored Silver is
			// replaced only by Gold; a stored Gold is never replaced.
			if (currentRating.Equals(LevelInfo.Rating.None) || 
			    (currentRating.Equals (LevelInfo.Rating.Metal) && !rating.Equals(LevelInfo.Rating.None)) ||
			    (currentRating.Equals(LevelInfo.Rating.Silver) && rating.Equals(LevelInfo.Rating.Gold))) {
				PlayerData.SetMissionRating(mission, rating);
			}
		}

		float energy = PlayerData.GetGeneratorEnergy ();
		PlayerData.SetGeneratorEnergy (energy - energyReduce);
	}
	
	void Update () 
	{
	
	}
}
