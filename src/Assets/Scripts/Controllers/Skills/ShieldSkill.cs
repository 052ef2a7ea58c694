/*
 * Gives the gun a shield for a limited time. OnUse writes the levelled shield to gun.shield and
 * shows the effect. OnUpdate ends the shield when time runs out or gun.shield has dropped to zero,
 * zeroing it and hiding the effect. ApplyLeveling multiplies duration and shield by the generator
 * and stone factor and divides reload time by it.
 */
using System;
using UnityEngine;

public class ShieldSkill : Skill {
	public GunController gun;
	public ShieldLeveling[] levelings = new ShieldLeveling[0];
	public GameObject effect;

	private float time = 10;
	private float currentTime;
	private ShieldLeveling leveling;
	private float shield;

	#region UnityEvent

	private void Start () {
		if(gun == null || effect == null || levelings.Length < 1 || levelings[0] == null) {
			throw new Exception("ShieldSkill: not all initialize!");
		}
		if(leveling == null) {
			leveling = levelings[0];
			ApplyLeveling(leveling, StoneItem.Type.None, 0);
		}
		effect.SetActive(false);
	}

	#endregion

	#region Skill

	public override void SetLevel (ShopItem.Type type, ShopItem.Level level, StoneItem.Type stoneType, float generatorEnergy) {
		foreach(var l in levelings) {
			if(l.type.Equals(type) && l.level.Equals(level)) {
				leveling = l;
				ApplyLeveling(leveling, stoneType, generatorEnergy);
				break;
			}
		}
		base.SetLevel (type, level, stoneType, generatorEnergy);
	}

	protected override void OnUpdate () {
		base.OnUpdate ();
		if(effect.activeSelf) {
			currentTime += Time.deltaTime;
			// gun.shield is read back every frame, so depletion by other code ends the effect
			// early.
			if(currentTime >= time || gun.shield <= 0) {
				gun.shield = 0;
				effect.SetActive(false);
				currentTime = 0;
			}
		}
	}

	protected override void OnUse () {
		base.OnUse ();
		gun.shield = shield;
		effect.SetActive(true);
		// Restarting the timer gives each new use the full duration.
		currentTime = 0;
	}

	#endregion

	private void ApplyLeveling(ShieldLeveling leveling, StoneItem.Type stoneType, float generatorEnergy) {
		float koeff = generatorEnergy / 100;
		if(koeff < 1) {
			koeff = 1;
		}
		float stoneKoeff = StoneItem.StoneBonus(stoneType) / 100;
		time = leveling.time * (koeff + stoneKoeff);
		shield = leveling.shield * (koeff + stoneKoeff);
		reloadTime = leveling.reloadTime / (koeff + stoneKoeff);
		cost = leveling.cost;
	}
}
