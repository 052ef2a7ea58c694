/*
 * Plays the fire animation and switches on the effect object for whichever of six weapon types
 * Fire receives. Each type has its own animator and effect, and the second machine gun also spins
 * its barrel on a separate animator. Start throws if any of the thirteen references is missing, so
 * a missing one shows up at once and not on the first shot.
 */
using UnityEngine;
using System;

public class GunAnimator : MonoBehaviour 
{
	public Animator machineGun1Animator;
	public GameObject machineGun1Effect;

	public Animator machineGun2Animator;
	public Animator machineGun2BarrelAnimator;
	public GameObject machineGun2Effect;

	public Animator machineGun3Animator;
	public GameObject machineGun3Effect;

	public Animator rocket1Animator;
	public GameObject rocket1Effect;
	
	public Animator rocket2Animator;
	public GameObject rocket2Effect;
	
	public Animator rocket3Animator;
	public GameObject rocket3Effect;

	void Start () 
	{
		if (machineGun1Animator == null || machineGun1Effect == null ||
		    machineGun2Animator == null || machineGun2Effect == null ||
		    machineGun2BarrelAnimator == null ||
		    machineGun3Animator == null || machineGun3Effect == null ||
		    rocket1Animator == null || rocket1Effect == null ||
		    rocket2Animator == null || rocket2Effect == null ||
		    rocket3Animator == null || rocket3Effect == null)
		{
			throw new Exception("GunAnimator: not all initialize!");
		}
	}
	
	void Update () 
	{
	
	}

	/// <summary>
	/// A type value with no case below is ignored and plays nothing.
	/// </summary>
	public void Fire(ShopItem.Type type)
	{
		switch (type) 
		{
		case ShopItem.Type.MachineGun1:
			MachineGun1();
			break;
		case ShopItem.Type.MachineGun2:
			MachineGun2();
			break;
		case ShopItem.Type.MachineGun3:
			MachineGun3();
			break;
		case ShopItem.Type.Rocket1:
			Rocket1();
			break;
		case ShopItem.Type.Rocket2:
			Rocket2();
			break;
		case ShopItem.Type.Rocket3:
			Rocket3();
			break;
		}
	}

	void MachineGun1()
	{
		machineGun1Animator.Play("Fire");
		// This class only activates effect objects. Calling SetActive(true) on an object that is
		// already active does not fire OnEnable again, so an effect must be turned off somewhere
		// else before it can replay.
		machineGun1Effect.SetActive (true);
	}

	void MachineGun2()
	{
		machineGun2Animator.Play("Fire");
		// The barrel spin runs in parallel with the body's fire animation.
		machineGun2BarrelAnimator.Play ("Circle");
		machineGun2Effect.SetActive (true);
	}

	void MachineGun3()
	{
		machineGun3Animator.Play("Fire");
		machineGun3Effect.SetActive (true);
	}

	void Rocket1()
	{
		rocket1Animator.Play ("Fire");
		rocket1Effect.SetActive (true);
	}

	void Rocket2()
	{
		rocket2Animator.Play ("Fire");
		rocket2Effect.SetActive (true);
	}
	
	void Rocket3()
	{
		rocket3Animator.Play ("Fire");
		rocket3Effect.SetActive (true);
	}
}
