/*
 * Links a weapon to a UI button. The slider shows ammo over maxAmmo, one mask shows while
 * reloading, and another shows while the weapon is off or cannot be activated. A click toggles
 * isActive, but the weapon is forced off if it cannot be activated.
 */
using UnityEngine;
using System;

public class WeaponItem : MonoBehaviour 
{
	public Weapon weapon;
	public UISlider reloadSkider;
	public UISprite inactiveMask;
	public UISprite reloadMask;

	void Start () 
	{
		if (weapon == null ||
		    reloadSkider == null ||
		    inactiveMask == null ||
		    reloadMask == null)
		{
			throw new Exception("WeaponItem: not all initialize!");
		}
	}
	
	void Update () 
	{
		// Casting both values to float keeps the ratio fractional: 3 of 10 gives 0.3.
		reloadSkider.sliderValue = (float)weapon.ammo / (float)weapon.maxAmmo;
		reloadMask.gameObject.SetActive (weapon.isReload);
		inactiveMask.gameObject.SetActive (!weapon.CanActivate () || !weapon.isActive);
	}

	void OnClick()
	{
		weapon.isActive = !weapon.isActive;

		if (!weapon.CanActivate ()) {
			weapon.isActive = false;
		}
	}
}
