/*
 * Picks one clip at random at Start and plays it again and again through NGUITools.PlaySound.
 */
using UnityEngine;
using System;

public class GameBGMusic : MonoBehaviour 
{
	public AudioClip[] audioClips = new AudioClip[0];
	public float volume = 1.0f;
	public float pitch = 1.0f;

	private AudioClip clip;

	void Start () 
	{
		if (audioClips.Length <= 0 || audioClips[0] == null)
		{
			throw new Exception("GameBGMusic: not all initialize!");
		}

		// The int overload of Random.Range excludes its maximum, so any index from 0 to Length-1
		// can be chosen.
		clip = audioClips [UnityEngine.Random.Range (0, audioClips.Length)];
		Play ();
	}
	
	void Update () 
	{
	
	}

	void Play()
	{
		NGUITools.PlaySound (clip, volume, pitch);
		// Play schedules itself after the clip's length, so the same clip loops for the object's
		// life.
		Invoke ("Play", clip.length);
	}
}
