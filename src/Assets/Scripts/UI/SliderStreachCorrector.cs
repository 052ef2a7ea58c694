/*
 * Each frame, rebuilds the clip rectangle of the required UIPanel: the screen size is divided by
 * the per-axis factors in aspectRation and offset by the panel's local position.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class SliderStreachCorrector: MonoBehaviour
{
    UIPanel panel;
    public Vector4 aspectRation = Vector4.one;

    void Start()
    {
        panel = GetComponent<UIPanel>();
    }

    void Update()
    {
        Vector4 clip = panel.clipRange;

        // E.g. a 1280-pixel-wide screen, an x factor of 2 and a panel at x 40 give a clip centre x
        // of 1280 / 2 - 40 = 600.
        clip.x = Screen.width / aspectRation.x - panel.transform.localPosition.x;
        clip.y = Screen.height / aspectRation.y - panel.transform.localPosition.y;
        clip.z = Screen.width / aspectRation.z;
        clip.w = Screen.height / aspectRation.w;
        
        panel.clipRange = clip;
    }
}
