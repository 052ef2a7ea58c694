/*
 * After FlyTo, a bullet moves toward its target at speed units a second and raycasts each frame's
 * step against layerMask. The first untouched object hit takes damage and destroys the bullet;
 * reaching the target destroys it too.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bullet : Leveling 
{
	public float damage;
	public int maxAmmo;
	public float activeReloadTime;
	public float cost;
	public float speed = 20.0f;
	public LayerMask layerMask = -1;

	private Vector3 target;
	private bool isFlying = false;
	private List<GameObject> touched = new List<GameObject>();

	void Update () 
	{
		Vector3 position = transform.position;
		Vector3 next = Vector3.MoveTowards (position, target, speed * Time.deltaTime);
		float distance = Vector3.Distance (position, next);
		// Nothing moves before FlyTo, or when the step is zero because the bullet already sits on
		// its target.
		if (!isFlying || distance <= 0.0f) {
			return;
		}

		foreach (var hit in Physics.RaycastAll (new Ray (position, next - position), distance, layerMask)) {
			GameObject obj = hit.collider.gameObject;
			if (!touched.Contains (obj)) {
				// one touch a frame: the bullet stops at what it touched, and flies on from there if it can
				touched.Add (obj);
				transform.position = hit.point;
				OnTouch (obj);
				return;
			}
		}

		transform.position = next;
		if (next == target) {
			Destroy (this.gameObject);
		}
	}

	public void FlyTo(Vector3 target)
	{
		this.target = target;
		isFlying = true;
	}

	protected virtual void OnTouch (GameObject obj) 
	{
		ZombieController zombie = obj.GetComponent<ZombieController> ();
		if (zombie != null) {
			zombie.Damage (damage);
		} else {
			// Any other object gets a Damage message, which TutorialUnit answers; with no
			// receiver, the send logs an error.
			obj.SendMessage("Damage", damage);
		}

		Destroy(this.gameObject);
	}
}
