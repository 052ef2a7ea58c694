/*
 * Turns the whole object so its forward axis points at the target, tilting up or down if needed.
 */
using UnityEngine;

public class GunTurretRotator : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public void RotateTo(Vector3 targetPosition)
	{
		gameObject.transform.LookAt(targetPosition);
	}
}
