/*
 * On click, resumes play, sets PlayerData.backToShop and loads the Loading scene.
 */
using UnityEngine;
using System;

public class ExitBtn : MonoBehaviour 
{
	public PauseController pauseController;

	void Start () 
	{
		if (pauseController == null)
		{
			throw new Exception("ExitBtn: not all initialize!");
		}
	}
	
	void Update () 
	{
	}

	void OnClick()
	{
		// Time.timeScale is global and survives a scene load, so unpausing first keeps the next
		// scene from starting frozen.
		pauseController.UnPauseGame ();
		PlayerData.backToShop = true;
		Debug.Log (PlayerData.backToShop);
		Application.LoadLevel ("Loading");
	}
}
