/*
 * On click, unpauses so the time scale is restored, then reloads through the Loading scene without
 * setting backToShop.
 */
using UnityEngine;
using System;

public class RestartBtn : MonoBehaviour 
{
	public PauseController pauseController;

	void Start () 
	{
		if (pauseController == null)
		{
			throw new Exception("RestartBtn: not all initialize!");
		}
	}
	
	void Update () 
	{
	
	}

	void OnClick()
	{
		pauseController.UnPauseGame ();
		Application.LoadLevel ("Loading");
	}
}
