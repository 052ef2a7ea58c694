using UnityEngine;

public class MissionsBackBtn : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void OnClick()
    {
        // Returns to Shop, not Main.
        Application.LoadLevel("Shop");
    }
}
