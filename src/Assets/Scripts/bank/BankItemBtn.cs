using System;
using UnityEngine;

public class BankItemBtn : MonoBehaviour
{

    public BankItem item;
	// Use this for initialization
	void Start () 
    {
        if (item == null)
        {
            throw new Exception("BankItemBtn: not all initialize!");
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        // Purchase starts here; the bounty is added only after consumption succeeds.
        item.Buy();
    }
}
