/*
 * Sprays a timed burst of flame shots from the gun in random compass directions when the skill is
 * used. OnUse loads maxAmmo shots, and OnUpdate fires one every shootDelay seconds. Shoot spawns a
 * bullet flying to the chosen point and a flame effect aimed along the same line. SetLevel chooses
 * the bullet and the effect for the shop type and level separately; only the bullet choice
 * rescales ammo, damage and reload time.
 */
using UnityEngine;
using System;

public class FlamethrowerSkill : Skill {
	public GunController gun;
	public Bullet[] bullets = new Bullet[0];
	public FlameEffect[] effects = new FlameEffect[0];
	public float shootDelay = 0.2f;
	public int sideCount = 8;
	public float correctingTarget = 10;
	public float correctingEffect = 1;

	private float currentShootTime;
	private int currentBullets;
	private int maxAmmo = 10;
	private Bullet bullet;
	private FlameEffect effect;
	private float damage;

	#region UnityEvents

	private void Start () {
		if(gun == null || bullets.Length < 1 || bullets[0] == null || effects.Length < 1 || effects[0] == null) {
			throw new Exception("FlamethrowerSkill: not all initialize!");
		}
		if(bullet == null) {
			bullet = bullets[0];
			ApplyLeveling(bullet, StoneItem.Type.None, 0);
		}
		if(effect == null) {
			effect = effects[0];
		}
	}

	#endregion

	#region Skill

	public override void SetLevel(ShopItem.Type type, ShopItem.Level level, StoneItem.Type stoneType, float generatorEnergy) {
		foreach(var b in bullets) {
			if(b.type.Equals(type) && b.level.Equals(level)) {
				bullet = b;
				ApplyLeveling(bullet, stoneType, generatorEnergy);
				break;
			}
		}
		foreach(var e in effects) {
			if(e.type == type && e.level.Equals(level)) {
				effect = e;
				break;
			}
		}
		base.SetLevel(type, level, stoneType, generatorEnergy);
	}

	protected override void OnUpdate () {
		base.OnUpdate ();
		if(currentBullets > 0) {
			currentShootTime += Time.deltaTime;
			if(currentShootTime > shootDelay) {
				currentShootTime = 0;
				currentBullets--;
				Shoot();
			}
		}
	}

	protected override void OnUse () {
		base.OnUse();
		currentBullets = maxAmmo;
	}

	#endregion

	private void Shoot() {
		Vector3 gunPos = gun.transform.position;
		// The circle is split into sideCount equal sectors and a whole sector index is picked.
		// With sideCount 8 the angle is one of 0, 45, ... 315 degrees.
		float rot = (float)360 / sideCount;
		rot *= UnityEngine.Random.Range(0, sideCount);
		Vector3 target = Quaternion.AngleAxis(rot, Vector3.up) * Vector3.forward;
		// The rotated forward vector has length 1, so the target lies correctingTarget units from
		// the gun, at the gun's height.
		target = gunPos + target * correctingTarget;
		target.y = gunPos.y;

		var bullet = (Bullet)Instantiate(this.bullet, gunPos, this.bullet.transform.rotation);
		bullet.damage = damage;
		bullet.FlyTo(target);

		var distance = Vector3.Distance(gunPos, target);
		// Dividing the offset by distance makes it a unit vector. The effect therefore sits
		// correctingEffect units from the gun toward the target, for example 1 of the 10 units.
		Vector3 middle = new Vector3(gunPos.x + correctingEffect * (target.x - gunPos.x) / distance,
		                             gunPos.y + correctingEffect * (target.y - gunPos.y) / distance, 
		                             gunPos.z + correctingEffect * (target.z - gunPos.z) / distance);
		var effect = (FlameEffect)Instantiate(this.effect, middle, Quaternion.identity);
		effect.transform.LookAt(target);
	}

	private void ApplyLeveling(Bullet bullet, StoneItem.Type stoneType, float generatorEnergy) {
		// Energy below 100 counts as 100. The generator and stone factors are added, then used to
		// multiply ammo and damage and to divide reload time.
		float koeff = generatorEnergy / 100;
		if(koeff < 1) {
			koeff = 1;
		}
		float stoneKoeff = StoneItem.StoneBonus(stoneType) / 100;

		maxAmmo = (int)(bullet.maxAmmo * (koeff + stoneKoeff));
		damage = bullet.damage * (koeff + stoneKoeff);
		reloadTime = bullet.activeReloadTime / (koeff + stoneKoeff);
		cost = bullet.cost;
	}
}
