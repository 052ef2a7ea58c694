/*
 * Holds one weapon's chosen bullet and the stats scaled from it, and spends ammo and money for
 * each shot. Start falls back to the first bullet only when SetLevel has not already picked one,
 * and ApplyLeveling then fills the ammo. Marks reserve shots through Preparation, and CanUse
 * counts those against ammo and money. Shoot releases one reserved shot, pays and spawns a bullet;
 * at zero ammo, Update adds up time until Reload refills.
 */
using UnityEngine;
using System;

public class Weapon : MonoBehaviour 
{
	public Bullet[] bullets = new Bullet[0];
	public GunAnimator gunAnimator;
	public bool isActive = true;

	public int ammo { get; private set; }
	public int maxAmmo { get; private set; }
	public bool isReload { get; private set; }

	private Bullet bullet;
	private float damage;
	private float reloadTime;
	private float cost;
	private float currentReloadTime = 0.0f;
	private int preparedCount = 0;

	void Start () 
	{
		if (bullets.Length < 1 || bullets[0] == null || gunAnimator == null)
		{
			throw new Exception("Weapon: not all initialize!");
		}

		// SetLevel may run before Start; its bullet and leveling are then kept, not reset to the
		// first bullet.
		if (bullet == null) {
			bullet = bullets[0];
			ApplyLeveling(bullet, StoneItem.Type.None, 0);
		}
	}
	
	void Update () 
	{
		if (isReload) {
			currentReloadTime += Time.deltaTime;
			if (currentReloadTime >= reloadTime) {
				Reload();
			}
		}
	}

	public void SetLevel(ShopItem.Type type, ShopItem.Level level, StoneItem.Type stoneType, float generatorEnergy)
	{
		foreach (var b in bullets) {
			if (b.type.Equals(type) && b.level.Equals(level)) {
				bullet = b;
				ApplyLeveling(bullet, stoneType, generatorEnergy);
				break;
			}
		}
	}

	public bool CanActivate()
	{
		return cost <= PlayerData.money;
	}

	public bool CanUse()
	{
		// The held shots plus this one must all be affordable: with cost 3 and money 7, a third
		// held shot needs 9 and is refused.
		return isActive && !isReload && ammo > preparedCount && cost * (preparedCount + 1) <= PlayerData.money;
	}

	// holds one shot for a mark
	public void Preparation()
	{
		preparedCount++;
	}

	public void Depreparation()
	{
		preparedCount--;
	}

	public void Shoot(Vector3 from, Vector3 to)
	{
		Depreparation();
		ammo--;
		PlayerData.money -= cost;
		PlayerData.bulletsCount++;
		PlayerData.bulletsCost += cost;

		Bullet shot = (Bullet)Instantiate(bullet, from, bullet.transform.rotation);
		shot.damage = damage;
		shot.FlyTo(to);
		gunAnimator.Fire(bullet.type);

		if (ammo <= 0) {
			isReload = true;
		}
	}

	public void Reload()
	{
		ammo = maxAmmo;
		isReload = false;
		currentReloadTime = 0.0f;
	}

	private void ApplyLeveling(Bullet bullet, StoneItem.Type stoneType, float generatorEnergy)
	{
		// Energy below 100 still gives a factor of 1; at 150 with a stone bonus of 0, maxAmmo 10
		// becomes 15 and a 2 s reload takes about 1.33 s.
		float koeff = generatorEnergy / 100;
		if (koeff < 1) {
			koeff = 1;
		}
		float stoneKoeff = StoneItem.StoneBonus(stoneType) / 100;
		maxAmmo = (int)(bullet.maxAmmo * (koeff + stoneKoeff));
		damage = bullet.damage * (koeff + stoneKoeff);
		reloadTime = bullet.activeReloadTime / (koeff + stoneKoeff);
		cost = bullet.cost;
		Reload();
	}
}
