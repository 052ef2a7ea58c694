using System.Collections;
using UnityEngine;

public class MainQuitBtn : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // Escape quits the same way as the button, after the same 0.1 second delay.
	    if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClick();
        }
	}

    void OnClick()
    {
        StartCoroutine(Quit());
    }
    IEnumerator Quit()
    {
        yield return new WaitForSeconds(0.1f);
        Application.Quit();
    }
}
