/*
 * A plain lazy singleton that caches the audio and review settings from PlayerPrefs. The first
 * access to Instance reads all three keys and writes defaults (audio on, review Off) for any that
 * are missing. The toggle methods flip the cached value, save it as an int, and then call the
 * matching audio controller.
 */
using UnityEngine;

public class PlayerPrefsController
{
	private const string Game_BGMusicState = "13866_Game_BGMusicState";
	private const string Game_SoundEffectState = "13866_Game_SoundEffectState";
	private const string Game_ReviewState = "13866_Game_ReviewState";

	public AudioState bgMusicState;
	public AudioState soundEffectState;
	public ReviewState reviewState;

	private static PlayerPrefsController instance;
	public static PlayerPrefsController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PlayerPrefsController();
				
				instance.GetAllPrefs();
			}
			
			return instance;
		}
	}

	void GetAllPrefs()
	{
		if (PlayerPrefs.HasKey(Game_BGMusicState)) 
		{
			// The stored int is cast straight back to the enum.
			bgMusicState = (AudioState)PlayerPrefs.GetInt(Game_BGMusicState);
		}
		else
		{
			bgMusicState = AudioState.turnOn;  
			
			PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);
		}
		
		if (PlayerPrefs.HasKey(Game_SoundEffectState)) 
		{
			soundEffectState = (AudioState)PlayerPrefs.GetInt(Game_SoundEffectState);
		}
		else
		{
			soundEffectState = AudioState.turnOn;
			
			PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);
		}
		
		if (PlayerPrefs.HasKey(Game_ReviewState)) 
		{
			reviewState = (ReviewState)PlayerPrefs.GetInt(Game_ReviewState);
		}
		else
		{
			reviewState = ReviewState.Off;
			
			PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);
		}
	}
	
	/// <summary>
	/// 切换背景音乐的播放选择和关闭选项
	/// </summary>
	public void ChangeBgMusicState()
	{
		if (bgMusicState == AudioState.turnOn) 
		{
			bgMusicState = AudioState.turnOff;
		}
		else
		{
			bgMusicState = AudioState.turnOn;
		}
		
		PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);   
		
		// Saving comes first, then BackgroundMusicController is asked to re-check the music state.
		BackgroundMusicController.Instance.CheckBGMusicState();
	}
	
	/// <summary>
	/// 切换音效的播放选择和关闭选项
	/// </summary>
	public void ChangeSoundEffectState()
	{
		if (soundEffectState == AudioState.turnOn) 
		{
			soundEffectState = AudioState.turnOff;
		}
		else
		{
			soundEffectState = AudioState.turnOn;
		}

		Debug.Log (soundEffectState);
		PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);    
		
		// EffectMusicController reads soundEffectState here and sets the volume to 0.5 or 0.
		EffectMusicController.Instance.CheckSoundEffectState();
	}
	
	/// <summary>
	/// The change goes one way only, from Off to On. Once the state is On, further calls do
	/// nothing.
	/// </summary>
	public void ChangeReviewState()
	{
		if (reviewState == ReviewState.Off) 
		{
			reviewState = ReviewState.On;
			
			PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);    
		}
	}
}
