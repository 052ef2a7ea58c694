using UnityEngine;

public class ShopBackBtn : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Escape leaves the shop for Main, same as clicking.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClick();
        }
	}

    void OnClick()
    {
        Application.LoadLevel("Main");
    }
}
