/*
 * Holds one looping background music player: Instance builds its object on first use, Awake claims
 * the instance, keeps the object across level loads and adds a looped AudioSource that waits for
 * Play, and CheckBGMusicState sets the volume to 0.5 or 0 from the saved music state.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour 
{
	private static BackgroundMusicController instance;
	public static BackgroundMusicController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("BackgroundMusicController").AddComponent<BackgroundMusicController>();
			}
			
			return instance;
		}
	}

	private AudioSource audioSrc;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad (gameObject);

		audioSrc = gameObject.AddComponent<AudioSource>();
		audioSrc.playOnAwake = false;
		audioSrc.loop = true;

		CheckBGMusicState ();
	}

	public void Play(AudioClip clip)
	{
		audioSrc.clip = clip;
		audioSrc.Play();
	}

	public void CheckBGMusicState()
	{
		if (PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn) 
		{	
			audioSrc.volume = 0.5f;
		}
		else 
		{		
			audioSrc.volume = 0f;
		}
	}
}
