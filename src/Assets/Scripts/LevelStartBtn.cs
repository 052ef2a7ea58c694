using UnityEngine;

public class LevelStartBtn : MonoBehaviour
{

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
        // Loading picks the scene from the saved current mission.
        Application.LoadLevel("Loading");
    }
}
