/*
 * Shows the assigned bank when clicked; Start throws at once if no bank reference is set.
 */
using UnityEngine;
using System;

public class BankBtn : MonoBehaviour 
{
	public BankController bank;

	void Start () 
	{
		if (bank == null)
		{
			throw new Exception("BankBtn: not all initialize!");
		}
	}
	
	void Update () 
	{
	
	}

	void OnClick()
	{
		bank.Show ();
	}
}
