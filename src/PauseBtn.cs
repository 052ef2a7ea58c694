/*
 * Toggles the pause on click: pauses and shows the pause panel while time is running, and
 * otherwise unpauses and hides it.
 */
using UnityEngine;
using System;

public class PauseBtn : MonoBehaviour 
{
	public PauseController pauseController;

	void Start () 
	{
		if (pauseController == null)
		{
			throw new Exception("PauseController: not all initialize!");
		}
	}
	
	void Update () 
	{
	
	}

	void OnClick()
	{
		if (!pauseController.IsGamePaused ()) {
			pauseController.PauseGame();
		} else {
			pauseController.UnPauseGame();
		}
	}
}
