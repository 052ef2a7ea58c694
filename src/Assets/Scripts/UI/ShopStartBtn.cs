/*
 * On click, loads the scene named Missions through Application.LoadLevel.
 */
using UnityEngine;

public class ShopStartBtn : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    void OnClick()
    {
        Application.LoadLevel("Missions");
    }
}
