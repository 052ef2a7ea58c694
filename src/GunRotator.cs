/*
 * Fakes the gun's rotation by choosing one of rotationMats from the horizontal angle to a target
 * and setting it as the renderer's shared material.
 */
using UnityEngine;

public class GunRotator : MonoBehaviour 
{
	public Material[] rotationMats = new Material[0];
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public void RotateTo(Vector3 targetPosition)
	{
		Vector3 direction = targetPosition - this.gameObject.transform.position;
		Vector3 up = -this.gameObject.transform.forward;
		direction.y = 0.0f;
		up.y = 0.0f;
		float angle = Vector3.Angle (direction, up);
		float orient = angle * Mathf.Sign (Vector3.Cross (direction, up).y);
		// The angle is measured in the XZ plane from the object's backward axis, signed by the y
		// of the cross product into -180..180, then shifted into 0..360.
		float realAngle = orient + 180.0f; 

		SetRotation (realAngle);
	}

	private void SetRotation(float angle)
	{
		if (rotationMats.Length == 0) {
			return;
		}

		// Example with 8 materials: circle is 45, and an angle of 100 becomes 77.5 after the
		// half-sector shift, which selects material 1.
		float circle = 360.0f / rotationMats.Length;
		angle %= 360;
		angle -= circle / 2;
		if (angle < 0) {
			angle = 360 + angle;
		}
		int matN = Mathf.FloorToInt(angle / circle);
		Material mat = rotationMats [matN];
		renderer.sharedMaterial = mat;
	}
}
