/*
 * Switches a stone's effects on or off together: the lights' isActive flags, the glow tween and
 * the energy particles.
 */
using UnityEngine;
using System;

public class StoneEffectController : MonoBehaviour 
{
	public UITweener glowTween;
	public ParticleSystem energy;
	public StoneLight[] lights = new StoneLight[0];

	void Start () 
	{
		if (glowTween == null ||
		    energy == null)
		{
			throw new Exception("StoneEffectController: not all initialize!");
		}
	}
	
	void Update () 
	{
	
	}
	
	public void TurnON()
	{
		foreach (var light in lights) {
			light.isActive = true;
		}
		glowTween.Reset ();
		// TurnON restarts the glow and loops it back and forth; TurnOFF only changes the style to
		// Once, so the tween is not reset.
		glowTween.style = UITweener.Style.PingPong;
		glowTween.Play (true);

		// Clearing first removes leftover particles before the system plays again.
		energy.Clear ();
		energy.Play ();
	}
	
	public void TurnOFF()
	{
		foreach (var light in lights) {
			light.isActive = false;
		}
		glowTween.style = UITweener.Style.Once;

		energy.Stop ();
	}
}
