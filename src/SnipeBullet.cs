/*
 * A bullet that passes through several targets. It damages each one and loses damageReduction of
 * its current damage per hit, until maxTouchCount reaches zero.
 */
using UnityEngine;

public class SnipeBullet : Bullet 
{
	public int maxTouchCount = 3;
	public float damageReduction = 0.03f;

	protected override void OnTouch (GameObject obj) 
	{
		ZombieController zombie = obj.GetComponent<ZombieController> ();
		if (zombie != null) {
			zombie.Damage (damage);
		} else {
			// Objects without ZombieController get a Damage message instead.
			obj.SendMessage("Damage", damage);
		}

		maxTouchCount--;
		// Example with the default 3%: 100 damage becomes 97, then 94.09.
		damage -= damage * damageReduction;
		if (maxTouchCount <= 0) {
			Destroy(this.gameObject);
		}
	}
}
