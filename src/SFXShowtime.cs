/*
 * Turns its object off showTime seconds after each activation. OnEnable resets the timer, so each
 * reactivation gets the full time.
 */
using UnityEngine;

public class SFXShowtime : MonoBehaviour 
{
	public float showTime = 0.2f;
	
	private float curentTime = 0.0f;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		curentTime += Time.deltaTime;
		if (curentTime >= showTime) {
			gameObject.SetActive(false);
		}
	}
	
	void OnEnable()
	{
		curentTime = 0.0f;
	}
}
