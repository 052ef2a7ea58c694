/*
 * Hides the assigned bank when this UI object is clicked, and Start throws if no bank is assigned.
 */
using UnityEngine;
using System;

public class BankBackBtn : MonoBehaviour 
{
	public BankController bank;

	void Start () 
	{
		if (bank == null)
		{
			throw new Exception("BankBackBtn: not all initialize!");
		}
	}
	
	void Update () 
	{
	
	}

	void OnClick()
	{
		bank.Hide ();
	}
}
