/*
 * A zombie walks toward the gun given by SetTarget and, once in range, hits it every attackRate
 * seconds. Damage that takes hp to zero or below adds the kill and reward to PlayerData and
 * destroys the zombie.
 */
using UnityEngine;

public class ZombieController : MonoBehaviour {
	public float speed = 1;
	public float hp = 100;
	public float attackDamage = 10;
	public float attackRate = 1; // seconds between two hits
	public float attackDistance = 1.5f;
	public float reward = 10;

	private GunController target;
	private float currentTime;
	private bool isDead;

	#region UnityEvents

	private void Update () {
		if(target == null) {
			return;
		}
		var position = transform.position;
		var goal = new Vector3(target.transform.position.x, position.y, target.transform.position.z);
		if(Vector3.Distance(position, goal) > attackDistance) {
			transform.position = Vector3.MoveTowards(position, goal, speed * Time.deltaTime);
			return;
		}
		// The timer only runs in range and restarts after each hit, so the first hit lands
		// attackRate seconds after the zombie arrives.
		currentTime += Time.deltaTime;
		if(currentTime >= attackRate) {
			currentTime = 0;
			target.Damage(attackDamage);
		}
	}

	#endregion

	public void SetTarget(GunController target) {
		this.target = target;
	}

	public void Damage(float damage) {
		// Keeps a zombie that is hit again after dying from being counted twice.
		if(isDead) {
			return;
		}
		hp -= damage;
		if(hp <= 0) {
			isDead = true;
			PlayerData.zombiesKill++;
			PlayerData.zombiesCost += reward;
			PlayerData.money += reward;
			Destroy(gameObject);
		}
	}
}
