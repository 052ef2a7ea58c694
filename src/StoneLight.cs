/*
 * While isActive is set, spawns a child copy of lightEffect every delay seconds and queues it;
 * each AnimationFinish call destroys the oldest copy. Start hides the template and sets the timer
 * to delay, so the first copy appears on the first active frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class StoneLight : MonoBehaviour 
{
	public GameObject lightEffect;
	public bool isActive = false;
	public float delay = 1.0f;

	private float currentTime = 0.0f;
	private Queue<GameObject> effects = new Queue<GameObject>();

	void Start () 
	{
		if (lightEffect == null)
		{
			throw new Exception("StoneLight: not all initialize!");
		}

		lightEffect.SetActive (false);
		currentTime = delay;
	}
	
	void Update () 
	{
		if (isActive) {
			currentTime += Time.deltaTime;
			if (currentTime >= delay) {
				currentTime = 0.0f;
				GameObject go = (GameObject)Instantiate(lightEffect);
				go.transform.parent = transform;
				go.transform.localPosition = Vector3.zero;
				// Setting the template's local scale after parenting makes each copy the same size
				// as the template under this transform.
				go.transform.localScale = lightEffect.transform.localScale;
				go.SetActive(true);
				effects.Enqueue(go);
			}
		}
	}

	void AnimationFinish()
	{
		// Queue.Dequeue throws on an empty queue, so AnimationFinish calls must not outnumber the
		// spawned copies.
		GameObject go = effects.Dequeue ();
		// A copy already destroyed elsewhere compares equal to null through Unity's equality
		// operator, so it is simply dropped.
		if (go != null) {
			Destroy(go);
		}
	}
}
