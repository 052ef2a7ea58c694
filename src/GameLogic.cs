/*
 * Runs one timed round. Each frame it counts roundTime down, shows the remaining time and the
 * money, and ends with the win panel when time runs out or the lose panel when the gun's hp
 * reaches zero. Start resets the mission counters and, after showPartsTime, turns on the gun and
 * map parts.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameLogic : MonoBehaviour 
{
	public GunController gun;
	public UIPanel winPanel;
	public UIPanel losePanel;
	public UILabel timeField;
	public UILabel moneyField;
	public GameObject[] gunModelParts = new GameObject[0];
	public GameObject[] mapBGParts = new GameObject[0];
	public float roundTime = 5 * 60; // 5 minuties
	public float showPartsTime = 1.0f;

	private bool isGameEnd = false;

	void Start () 
	{
		if (gun == null ||
		    winPanel == null ||
		    losePanel == null ||
		    timeField == null ||
		    moneyField == null)
		{
			throw new Exception("GameLogic: not all initialize!");
		}

		PlayerData.InitializeMissionCounters ();

		Invoke ("ShowLazyLoadParts", showPartsTime);
	}
	
	void Update () 
	{
		if (isGameEnd) {
			return;
		}

		roundTime -= Time.deltaTime;
		// Example: roundTime 125.7 gives minutes 2 and seconds 5, shown as 2:05.
		int minutes = (int)(roundTime / 60);
		int seconds = (int)(roundTime - minutes * 60);
		timeField.text = minutes.ToString() + ":" + (seconds < 10 ? "0" + seconds.ToString() : seconds.ToString());
		moneyField.text = ((int)PlayerData.money).ToString ();

		// Time is checked before hp, so a round where both run out in the same frame counts as
		// won.
		if (roundTime <= 0.0f) {
			winPanel.gameObject.SetActive(true);
			isGameEnd = true;
			return;
		}
		
		if (gun.hp <= 0.0f) {
			losePanel.gameObject.SetActive(true);
			isGameEnd = true;
			return;
		}
	}

	void OnGUI()
	{
	}

	void ShowLazyLoadParts()
	{
		StartCoroutine (LoadParts ());
	}

	IEnumerator LoadParts()
	{
		foreach (var go in gunModelParts) {
			// Each gun part waits 0.1 s before it is shown; all map parts appear together after
			// one more wait.
			yield return new WaitForSeconds(0.1f);
			go.SetActive(true);
		}

		yield return new WaitForSeconds(0.1f);
		foreach (var go in mapBGParts) {
			go.SetActive(true);
		}
	}
}
