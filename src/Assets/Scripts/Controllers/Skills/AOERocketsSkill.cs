/*
 * Fires a timed burst of rockets at random ground points around a random silo, or around the gun.
 * OnUse loads maxAmmo rockets, and OnUpdate releases one every shootDelay seconds. Shoot spawns a
 * copy of the selected bullet prefab carrying the levelled damage. SetLevel picks the bullet for
 * the shop type and level, and ApplyLeveling rescales ammo, damage and reload time.
 */
using UnityEngine;
using System;

public class AOERocketsSkill : Skill {
	public GunController gun;
	public Bullet[] bullets = new Bullet[0];
	public Animator[] siloAnimators = new Animator[0];
	public float radius = 5f;
	public float shootDelay = 0.2f;

	private float currentShootTime;
	private int currentBullets;
	private int maxAmmo = 10;
	private Bullet bullet;
	private float damage;

	#region UnityEvents

	private void Start () {
		if(gun == null || bullets.Length < 1 || bullets[0] == null) {
			throw new Exception("AOERockets: not all initialize!");
		}
		if(bullet == null) {
			bullet = bullets[0];
			ApplyLeveling(bullet, StoneItem.Type.None, 0);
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
		base.SetLevel(type, level, stoneType, generatorEnergy);
	}

	protected override void OnUpdate () {
		base.OnUpdate ();
		if(currentBullets > 0) {
			currentShootTime += Time.deltaTime;
			// With shootDelay 0.2 and 10 rockets, the burst lasts a little over two seconds.
			if(currentShootTime > shootDelay) {
				currentShootTime = 0;
				currentBullets --;
				Shoot();
			}
		}
	}

	protected override void OnUse () {
		base.OnUse ();
		currentBullets = maxAmmo;
	}

	#endregion

	private void Shoot() {
		Vector3 siloPos;
		if(siloAnimators.Length == 0) {
			siloPos = gun.transform.position;
		} else {
			var siloAnimator = siloAnimators[UnityEngine.Random.Range(0, siloAnimators.Length)];
			if(siloAnimator != null) {
				siloAnimator.Play("Fire");
				siloPos = siloAnimator.transform.position;
			} else {
				siloPos = gun.transform.position;
			}
		}
		var point = UnityEngine.Random.insideUnitCircle;
		// The unit-disk point is scaled by radius and laid on the x-z plane at the silo's height.
		var target = new Vector3(siloPos.x + radius * point.x, siloPos.y, siloPos.z + radius * point.y);

		var bullet = (Bullet)Instantiate(this.bullet, siloPos, this.bullet.transform.rotation);
		bullet.damage = damage;
		bullet.FlyTo(target);
	}

	private void ApplyLeveling(Bullet bullet, StoneItem.Type stoneType, float generatorEnergy) {
		// Energy below 100 counts as 100. For example, energy 150 and a stone bonus of 20 give a
		// factor of 1.5 + 0.2 = 1.7. That turns 10 rockets into 17 and a 30 second reload into
		// about 17.6 seconds.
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
