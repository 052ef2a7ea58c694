/*
 * Slows every ZombieController that exists at the moment of use, for a limited time. OnUse stores
 * each zombie with its current speed in curZombies and multiplies that speed by speedRate. When
 * time elapses, OnUpdate writes the stored speeds back and hides the effects. Zombies created
 * after use keep their normal speed.
 */
using System;
using UnityEngine;

public class SlowDownSkill : Skill {
	private class ZombieSpeed {
		public ZombieController owner;
		public float oldSpeed;
	}

	public SlowDownLeveling[] levelings = new SlowDownLeveling[0];
	public GameObject[] effects = new GameObject[0];

	private float time = 10;
	private float currentTime;
	private bool inUse;
	private SlowDownLeveling leveling;
	private ZombieSpeed[] curZombies = new ZombieSpeed[0];
	private float speedRate = 1;

	#region UnityEvent

	private void Start () {
		if(levelings.Length < 1 || levelings[0] == null) {
			throw new Exception("SlowDownSkill: not all initialize!");
		}
		if(leveling == null) {
			leveling = levelings[0];
			ApplyLeveling(leveling, StoneItem.Type.None, 0);
		}
		foreach(var e in effects) {
			e.SetActive(false);
		}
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
		if(inUse) {
			currentTime += Time.deltaTime;
			if(currentTime >= time) {
				currentTime = 0;
				inUse = false;
				foreach(var s in curZombies) {
					// In Unity, destroyed zombies compare equal to null, so they are skipped here.
					if(s.owner != null) {
						s.owner.speed = s.oldSpeed;
					}
				}
				curZombies = new ZombieSpeed[0];
				foreach(var e in effects) {
					e.SetActive(false);
				}
			}
		}
	}

	protected override void OnUse () {
		base.OnUse ();
		inUse = true;
		currentTime = 0;
		// Speeds from an earlier use are restored before new ones are recorded, so repeated use
		// does not stack. A zombie at speed 4 with speedRate 0.5 drops to 2, and a second use
		// records 4 again rather than 2.
		foreach(var s in curZombies) {
			if(s.owner != null) {
				s.owner.speed = s.oldSpeed;
			}
		}
		var zombies = FindObjectsOfType<ZombieController>();
		curZombies = new ZombieSpeed[zombies.Length];
		for(int i = 0; i < zombies.Length; i ++) {
			var zombie = zombies[i];
			var speed = new ZombieSpeed();
			speed.owner = zombie;
			speed.oldSpeed = zombie.speed;
			zombie.speed *= speedRate;
			curZombies[i] = speed;
		}
		foreach(var e in effects) {
			e.SetActive(true);
		}
	}

	#endregion

	private void ApplyLeveling(SlowDownLeveling leveling, StoneItem.Type stoneType, float generatorEnergy) {
		float koeff = generatorEnergy / 100;
		if(koeff < 1) {
			koeff = 1;
		}
		float stoneKoeff = StoneItem.StoneBonus(stoneType) / 100;
		time = leveling.time * (koeff + stoneKoeff);
		// The rate is divided by the factor, so a stronger factor slows more: 0.5 / 1.25 = 0.4.
		speedRate = leveling.speedRate / (koeff + stoneKoeff);
		reloadTime = leveling.reloadTime / (koeff + stoneKoeff);
		cost = leveling.cost;
	}
}
