/*
 * On click, unpauses and then shows the lose panel. Since UnPauseGame also hides the pause panel,
 * only the lose panel is left on screen.
 */
using UnityEngine;
using System;

public class QuitBtn : MonoBehaviour 
{
	public PauseController pauseController;
	public UIPanel losePanel;

	void Start () 
	{
		if (pauseController == null ||
		    losePanel == null)
		{
			throw new Exception("QuitBtn: not all initialize!");
		}
	}
	
	void Update () 
	{
	}

	void OnClick()
	{
		pauseController.UnPauseGame ();
		losePanel.gameObject.SetActive (true);
	}
}
