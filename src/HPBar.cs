/*
 * Every frame, fills the attached UISlider with the gun's hp as a fraction of maxHP. The slider is
 * looked up in Awake, so it exists before the first Update.
 */
using UnityEngine;
using System;

[RequireComponent (typeof (UISlider))]
public class HPBar : MonoBehaviour 
{
	public GunController gun;
	private UISlider slider;

	void Awake () 
	{
		slider = GetComponent<UISlider> ();
	}

	void Start () 
	{
		if (gun == null)
		{
			throw new Exception("HPBar: not all initialize!");
		}
	}
	
	void Update () 
	{
		slider.sliderValue = gun.hp / gun.maxHP;
	}
}
