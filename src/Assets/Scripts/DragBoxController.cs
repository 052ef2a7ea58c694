/*
 * Passes NGUI press and click messages through this object to the other colliders under the
 * current touch. On press it raycasts from camera through the touch position, sends OnPress(true)
 * to each hit object other than itself and remembers those objects. On release it sends
 * OnPress(false) to the remembered objects instead of raycasting again.
 */
using System;
using UnityEngine;

public class DragBoxController : MonoBehaviour {

    public Camera camera;

    /// <summary>
    /// Holds the objects that received the last press, and the slot for this object's own hit stays
    /// null.
    /// </summary>
    private GameObject[] gos = new GameObject[] { };


	// Use this for initialization
	void Start () 
    {
        if (camera == null)
        {
            throw new Exception("DragBoxController: not all initialize!");
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnPress(bool isDrag)
    {
        if (isDrag)
        {
            Ray raySelect = camera.ScreenPointToRay(UICamera.currentTouch.pos);
            RaycastHit[] hits = Physics.RaycastAll(raySelect, float.PositiveInfinity);
            // The array matches the hit count, so the slot left empty for this object's own
            // collider is skipped by the null check on release.
            gos = new GameObject[hits.Length];
            for (int i = 0; i < hits.Length; ++i)
            {
                if (!hits[i].collider.gameObject.Equals(gameObject))
                {
                    hits[i].collider.gameObject.SendMessage("OnPress", isDrag, SendMessageOptions.DontRequireReceiver);
                    gos[i] = hits[i].collider.gameObject;
                }
            }
        }
        else 
        {
            // A release with no earlier press finds the empty array and sends nothing.
            foreach (var go in gos)
            {
                if (go != null)
                {
                    go.SendMessage("OnPress", isDrag, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    void OnClick()
    {
        // A click raycasts afresh rather than reusing gos.
        Ray raySelect = camera.ScreenPointToRay(UICamera.currentTouch.pos);
        RaycastHit[] hits = Physics.RaycastAll(raySelect, float.PositiveInfinity);
        foreach (RaycastHit hit in hits)
        {
            if (!hit.collider.gameObject.Equals(gameObject))
            {
                hit.collider.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
