/*
 * Component that holds a settable array of weapons; its Start and Update do nothing.
 */
using UnityEngine;

public class ShootMark : MonoBehaviour
{
    public Weapon[] weapons { get; set; }

    void Start()
    {
    }

    void Update()
    {
    }
}
