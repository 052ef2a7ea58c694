/*
 * Turns taps and drags into aiming marks for the gun. Both gestures convert the screen point to a
 * world point with GetWorldPos and pass it to gun.SetMark when gun.IsGunAvailable is true. A tap
 * on the gun calls gun.ResetMarks instead, and taps over the GUI layer are ignored. A drag also
 * moves a trail that follows the finger.
 */
using UnityEngine;
using System;

public class ShootingController : MonoBehaviour {
	public GunController gun;
	public TrailRenderer trailPrefab;
	public Camera mainCamera;
	public Camera GUICamera;
	public LayerMask layerMask = -1;
	public LayerMask GUILayer = -1;

	private TrailRenderer currentTrail;
	private int dragFingerIndex = -1;

	#region UnityEvents

	private void Start() {
		if(trailPrefab == null || gun == null || mainCamera == null) {
			throw new Exception("ShootingController: not all initialize!");
		}
	}

	private void Update () {

	}

	#endregion

	#region FingerGestures

	private void OnTap(TapGesture gesture) {
		var ray = GUICamera.ScreenPointToRay(gesture.Position);
		RaycastHit hit = new RaycastHit();
		// This is checked first, so a tap on an interface element never also places a mark.
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, GUILayer)) {
			return;
		}

		var currentRay = mainCamera.ScreenPointToRay(gesture.Position);
		RaycastHit[] hits = Physics.RaycastAll(currentRay, Mathf.Infinity);
		foreach(var hit1 in hits) {
			if(hit1.collider.gameObject.Equals(gun.gameObject)) {
				gun.ResetMarks();
				return;
			}
		}
		var pos = GetWorldPos(gesture.Position);
		if(gun.IsGunAvailable()) {
			gun.SetMark(pos);
		}
	}

	void OnDrag(DragGesture gesture) {
		var finger = gesture.Fingers[0];
		if(gesture.Phase == ContinuousGesturePhase.Started) {
			var pos = GetWorldPos(gesture.Position);
			// Later phases are handled only for this finger. A new Started phase takes over
			// tracking.
			dragFingerIndex = finger.Index;
			currentTrail = (TrailRenderer)Instantiate(trailPrefab, pos, trailPrefab.transform.rotation);
		} else if(finger.Index == dragFingerIndex) {
			if(gesture.Phase == ContinuousGesturePhase.Updated) {
				var pos = GetWorldPos(gesture.Position);
				currentTrail.transform.position = pos;
				if(gun.IsGunAvailable()) {
					gun.SetMark(pos);
				}
			} else {
				// Any phase other than Started or Updated ends the drag. The trail is left to
				// destroy itself and the reference is dropped.
				dragFingerIndex = -1;
				currentTrail.autodestruct = true;
				currentTrail = null;
			}
		}
	}

	#endregion

	private Vector3 GetWorldPos(Vector2 screenPos) {
		var ray = mainCamera.ScreenPointToRay(screenPos);
		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask)) {
			return hit.point;
		}
		// A miss returns the world origin, so the mark is placed there.
		return Vector3.zero;
	}
}
