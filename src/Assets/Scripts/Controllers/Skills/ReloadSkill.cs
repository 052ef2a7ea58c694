/*
 * Ends the cooldown of every weapon and every other skill on the gun, then shows an effect for
 * effectShowTime seconds. Its own cooldown comes from the chosen ReloadLeveling, shortened by the
 * generator and stone factor.
 */
using System;
using UnityEngine;

public class ReloadSkill : Skill {
	public GunController gun;
	public ReloadLeveling[] levelings = new ReloadLeveling[0];
	public GameObject effect;
	public float effectShowTime = 3;

	private float currentTime;
	private ReloadLeveling leveling;

	#region UnityEvent

	private void Start () {
		if(gun == null || effect == null || levelings.Length < 1 || levelings[0] == null) {
			throw new Exception("ReloadSkill: not all initialize!");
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
			if(currentTime >= effectShowTime) {
				effect.SetActive(false);
				currentTime = 0;
			}
		}
	}

	protected override void OnUse () {
		base.OnUse ();
		foreach(var w in gun.weapons) {
			w.Reload();
		}
		foreach(var s in gun.skills) {
			// This skill is skipped because Use has just set its inReload. Reloading it here would
			// clear its own cooldown at once.
			if(!s.Equals(this)) {
				s.Reload();
			}
		}
		effect.SetActive(true);
	}

	#endregion

	private void ApplyLeveling(ReloadLeveling leveling, StoneItem.Type stoneType, float generatorEnergy) {
		float koeff = generatorEnergy / 100;
		if(koeff < 1) {
			koeff = 1;
		}
		float stoneKoeff = StoneItem.StoneBonus(stoneType) / 100;
		// For example, a 60 second base reload with energy 200 and a stone factor of 0 becomes 60
		// / 2 = 30 seconds.
		reloadTime = leveling.reloadTime / (koeff + stoneKoeff);
		cost = leveling.cost;
	}
}
