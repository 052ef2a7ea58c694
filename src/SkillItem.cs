/*
 * Shows a skill's reload progress on a slider, and masks the button when the skill can neither be
 * used nor is reloading. A click uses the skill only if it can be used.
 */
using UnityEngine;
using System;

public class SkillItem : MonoBehaviour 
{
	public Skill skill;
	public UISlider reloadSkider;
	public UISprite inactiveMask;

	void Start () 
	{
		if (skill == null ||
		    reloadSkider == null ||
		    inactiveMask == null)
		{
			throw new Exception("SkillItem: not all initialize!");
		}
	}
	
	void Update () 
	{
		reloadSkider.sliderValue = skill.reloadCurrentTime / skill.reloadTime;
		inactiveMask.gameObject.SetActive (!(skill.CanUse () || skill.inReload));
	}

	void OnClick()
	{
		if (skill.CanUse ()) {
			skill.Use ();
		}
	}
}
