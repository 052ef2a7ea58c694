using System;
using UnityEngine;

public class LevelingCategoryPanel : MonoBehaviour
{
    public Type type;
    /// <summary>
    /// Saved by ShopCategoryBtn and matched by CategoryBtn and LevelingController.
    /// </summary>
    public enum Type
    {
        MachineGuns,
        Rockets,
        AOEs,
        Skills,
    }
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
