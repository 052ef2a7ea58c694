/*
 * Owns the player's gun: its hp and shield, the weapons and skills set up from PlayerData at
 * Start, and a queue of target marks. SetMark spawns a mark, prepares every usable weapon and
 * stores those weapons on the mark. Every checkMarkTime seconds, Update takes the oldest mark,
 * turns the turret toward it and fires its weapons at it. ResetMarks empties the queue and undoes
 * each preparation. Damage uses up shield before hp.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GunController : MonoBehaviour 
{
	public ShootMark shootMarkPrefab;
	public Weapon[] weapons = new Weapon[0];
	public Skill[] skills = new Skill[0];
	public float checkMarkTime = 1.0f;
	public float maxHP = 1000;
	public GunTurretRotator gunRotator;

	public float shield { get; set; }
	public float hp { get; private set; }

	private Queue<ShootMark> shootMarks = new Queue<ShootMark> ();

	private float currentTime = 0.0f;

	void Awake () 
	{
	}

	// Use this for initialization
	void Start () 
	{
		if (shootMarkPrefab == null || gunRotator == null)
		{
			throw new Exception("GunController: not all initialize!");
		}

		hp = maxHP;
		shield = 0;

		float energy = PlayerData.GetGeneratorEnergy ();

		// For every type and level whose state is Active, each weapon and skill gets SetLevel with
		// that type's stone and the generator energy. Levels are applied in enum order, so when
		// several levels are active, later ones are applied last.
		foreach (ShopItem.Type type in Enum.GetValues(typeof(ShopItem.Type))) {
			StoneItem.Type stone = PlayerData.GetAbilityStone(type);
			foreach (ShopItem.Level level in Enum.GetValues(typeof(ShopItem.Level))) {
				ShopItem.State state = PlayerData.GetAbilityState(type, level);
				if (state.Equals(ShopItem.State.Active)) {
					foreach (var weapon in weapons) {
						weapon.SetLevel (type, level, stone, energy);
					}

					foreach (var skill in skills) {
						skill.SetLevel (type, level, stone, energy);
					}
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		currentTime += Time.deltaTime;

		if (currentTime >= checkMarkTime) {
			// The timer goes back to zero instead of subtracting the interval, so overshoot is
			// dropped. Example: at 1.02 with checkMarkTime 1, the 0.02 is lost.
			currentTime = 0.0f;
			ShootMark mark = GetMark ();
			// With an empty queue nothing fires, and the next check is a full interval away.
			if (mark == null) {
				return;
			}
			// GetMark has already called Destroy on the mark, but Unity destroys objects only at
			// the end of the frame, so its transform can still be read here.
			gunRotator.RotateTo(mark.gameObject.transform.position);
			ShootTo(mark);
		}
	}

	public bool IsGunAvailable()
	{
		foreach (var weapon in weapons) {
			if (weapon.CanUse()) {
				return true;
			}
		}

		return false;
	}

	public void SetMark(Vector3 position)
	{
		ShootMark mark = (ShootMark)Instantiate(shootMarkPrefab, position, shootMarkPrefab.transform.rotation);
		List<Weapon> weaponList = new List<Weapon> ();
		foreach (var weapon in weapons) {
			if (weapon.CanUse()) {
				weapon.Preparation();
				weaponList.Add(weapon);
			}
		}
		// Only weapons usable when the mark is placed are bound to it. Each has had Preparation
		// called, which is later matched by Shoot or by Depreparation in ResetMarks.
		mark.weapons = weaponList.ToArray ();

		shootMarks.Enqueue (mark);
	}

	public void ResetMarks()
	{
		while (shootMarks.Count > 0) {
			ShootMark mark = GetMark ();
			// GetMark returns null only when the queue is empty, so this exit never skips a queued
			// mark.
			if (mark == null) {
				return;
			}
			foreach (var weapon in mark.weapons) {
				weapon.Depreparation();
			}
		}
	}

	public void Damage(float dmg)
	{
		shield -= dmg;
		// Example: shield 30 and dmg 50 leave shield at -20, so hp drops by 20 and shield goes
		// back to 0.
		if (shield < 0) {
			hp += shield;
			shield = 0;
		}
	}

	public void AddHP(float hp)
	{
		this.hp += hp;
		if (this.hp > maxHP) {
			this.hp = maxHP;
		}
	}

	private ShootMark GetMark()
	{
		if (shootMarks.Count == 0) {
			return null;
		}

		ShootMark mark = shootMarks.Dequeue ();
		// Every dequeued mark is removed from the scene, whether it was fired at or reset.
		Destroy (mark.gameObject);

		return mark;
	}

	private void ShootTo(ShootMark mark)
	{
		foreach (var weapon in mark.weapons) {
			// Each weapon fires from the gun's own position to the mark's position.
			weapon.Shoot (this.transform.position, mark.gameObject.transform.position);
		}
	}
}
