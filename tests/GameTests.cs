using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the engine stand-in and the game keep static state.
public class GameTests
{
	// a fresh start of the program: the game's static state as a new process has it, and empty prefs unless they are kept
	static void Fresh(bool keepPrefs = false)
	{
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		GameObject.scene.Clear();
		Time.timeScale = 1;
		foreach (var t in typeof(ButtonManager).Assembly.GetTypes())
			if (t.Namespace == null)
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
	}

	[Fact]
	public void Job18_SavedAudioAndReviewStates()
	{
		Fresh();
		var prefs = PlayerPrefsController.Instance;
		Assert.Equal(new[] { 1, 1, 0 }, new[] { PlayerPrefs.GetInt("13866_Game_BGMusicState"), PlayerPrefs.GetInt("13866_Game_SoundEffectState"), PlayerPrefs.GetInt("13866_Game_ReviewState") });
		prefs.ChangeReviewState();
		prefs.ChangeReviewState();
		Assert.Equal(ReviewState.On, prefs.reviewState);
		PlayerPrefs.SetInt("13866_Game_BGMusicState", 0);
		Fresh(keepPrefs: true);
		Assert.Equal(AudioState.turnOff, PlayerPrefsController.Instance.bgMusicState);
		Assert.Equal(AudioState.turnOn, PlayerPrefsController.Instance.soundEffectState);
		Assert.Equal(ReviewState.On, PlayerPrefsController.Instance.reviewState);
	}
}
