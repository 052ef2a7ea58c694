using System;
using UnityEngine;

public class GeneratorBtn : MonoBehaviour
{

    public Generator generator;

	// Use this for initialization
	void Start () 
    {
        if (generator == null)
        {
            throw new Exception("GeneratorBtn: not all initialize!");
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Each click tries a purchase; Generator.Add checks the balance.
    /// </summary>
    void OnClick()
    {
        generator.Add();
    }
}
