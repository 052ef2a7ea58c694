/*
 * Keeps one menu music player alive across scene loads. It plays the clip, schedules the next play
 * after the clip's length when loop is set, and destroys itself once the loaded scene is anything
 * other than Main, Shop, Leveling or Missions.
 */
using System;
using UnityEngine;

public class MenuBGMusic : MonoBehaviour
{
    private static MenuBGMusic instance;

    public AudioClip audioClip;
    public Single volume = 1F;
    public Single pitch = 1F;
    public Boolean loop = true;

    void Awake()
    {
        // A later copy, such as one from a reloaded menu scene, destroys itself so only the first
        // player remains.
        if(instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
    }

	// Use this for initialization
	void Start () 
    {
        if (audioClip == null)
        {
            throw new Exception("MenuBGMusic: not all initialize!");
        }
        DontDestroyOnLoad(this);
        Play();
	}
	void Play()
    {
        NGUITools.PlaySound(audioClip, volume, pitch);
        if (loop)
        {
            // Scheduling by method name repeats the clip each time it ends.
            Invoke("Play", audioClip.length);
        }
    }
	// Update is called once per frame
	void Update () 
    {
        switch (Application.loadedLevelName)
        {
            case ("Main"):
                break;
            case ("Shop"):
                break;
            case ("Leveling"):
                break;
            case ("Missions"):
                break;
            default:
                // The pending replay is cancelled before the object is destroyed.
                CancelInvoke("Play");
                Destroy(gameObject);
                return;
        }
	}
}
