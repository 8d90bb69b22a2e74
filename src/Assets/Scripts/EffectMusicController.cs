/*
 * Plays one-shot sound effects through a single persistent AudioSource. Instance finds an existing
 * controller or creates one on a new "AudioController" object. Awake keeps the first instance
 * across scene loads and destroys any duplicate. The volume follows PlayerPrefsController's effect
 * state. Before each sound the object moves to the main camera's position.
 */
using UnityEngine;

public class EffectMusicController : MonoBehaviour 
{
	#region Reference
	
	private static EffectMusicController instance;
	public static EffectMusicController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(EffectMusicController)) as EffectMusicController;
				
				if (instance == null)
				{
					instance = new GameObject("AudioController").AddComponent<EffectMusicController>();
				}
			}
			
			return instance;
		}
	}

	#endregion
	
	private GameObject cameraTemp;

	private AudioSource audioSrc;

	private AudioClip buttonAudioClip;

	/// <summary>
	/// 一定保证游戏开始或结束时销毁各类控制器和各自绑定脚本的物体，否则容易报空
	/// 或者在开启其下的协助函数的时候注意先判断不为空，为空的时候再赋值。
	/// </summary>
	void Awake()
	{
		cameraTemp = GameObject.FindGameObjectWithTag ("MainCamera");

		if (instance == null)
		{
			instance = this;
			// Only the first instance survives scene loads and loads the button click clip.
			DontDestroyOnLoad (gameObject);
			
			buttonAudioClip = Resources.Load("button_click") as AudioClip;
		}
		else if (instance != this)
		{
			// A duplicate is removed, and the return skips Setup for it.
			Destroy(gameObject);
			
			return;
		}
		
		Setup ();
	}
	
	void Setup()
	{
		if (audioSrc == null)
		{
			audioSrc = gameObject.GetComponent<AudioSource>();
		}
		
		if (audioSrc == null)
		{
			audioSrc = gameObject.AddComponent<AudioSource>();
			
			audioSrc.playOnAwake = false;
			
			// The volume is applied only when the AudioSource is added here. A component that
			// already existed keeps its own volume until CheckSoundEffectState is called.
			CheckSoundEffectState ();
		}
	}
	
	#region External Function
	
	/// <summary>
	/// Use play one shot so that you can you can play more than one sound at once without interput
	/// </summary>
	
	/// <summary>
	/// Plays the audio clip.
	/// </summary>
	/// <param name="clip">Clip.</param>
	public void Play(AudioClip clip)
	{
		if(camera == null)
		{
			cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
		}
		gameObject.transform.position = cameraTemp.transform.position;
		// PlayOneShot lets overlapping clips play without cutting each other off.
		audioSrc.PlayOneShot(clip);
	}
	
	/// <summary>
	/// Stop play the audio clip
	/// </summary>
	public void Stop()
	{
		audioSrc.Stop();
	}

	public void PlayButtonAudio()
	{
		if(camera == null)
		{
			cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
		}
		gameObject.transform.position = cameraTemp.transform.position;
		audioSrc.PlayOneShot(buttonAudioClip);
	}
	
	#endregion
	
	public void CheckSoundEffectState()
	{
		// Effects play at half volume when on and are silenced with volume 0 when off.
		if (PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn) 
		{	
			audioSrc.volume = 0.5f;
		}
		else 
		{		
			audioSrc.volume = 0f;
		}
	}
}
