/*
 * Pausing saves the time scale, sets it to zero and turns off the shooting controller, with or
 * without showing the pause panel; unpausing restores all of them. Whether play is paused is read
 * from Time.timeScale alone.
 */
using UnityEngine;
using System;

public class PauseController : MonoBehaviour 
{
	public ShootingController shootingController;
	public UIPanel pausePanel;

	private float savedTimeScale;

	void Start () 
	{
		if (shootingController == null ||
		    pausePanel == null)
		{
			throw new Exception("PauseController: not all initialize!");
		}

		savedTimeScale = Time.timeScale;
	}
	
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (!IsGamePaused()) {
				PauseGame();
			} else if (pausePanel.gameObject.activeSelf) {
				UnPauseGame();
			}
		}
	}

	public void PauseGame()
	{
		PauseGameWithoutPanel ();
		pausePanel.gameObject.SetActive (true);
	}

	public void PauseGameWithoutPanel()
	{
		savedTimeScale = Time.timeScale;
		Time.timeScale = 0;
		shootingController.gameObject.SetActive (false);
	}
	
	public void UnPauseGame()
	{
		// Uses the scale saved by the last pause, or the one read in Start if no pause has
		// happened.
		Time.timeScale = savedTimeScale;
		shootingController.gameObject.SetActive (true);
		pausePanel.gameObject.SetActive (false);
	}

	public bool IsGamePaused()
	{
		return Time.timeScale == 0;
	}
}
