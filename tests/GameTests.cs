using System;
using System.IO;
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
		Application.hasQuit = false;
		Console.SetOut(output = new StringWriter());
		foreach (var t in typeof(ButtonManager).Assembly.GetTypes())
			if (t.Namespace == null)
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
	}

	static StringWriter output;

	// the program from its start, with the game level loaded and started
	static void Start(bool keepPrefs = false)
	{
		Fresh(keepPrefs);
		Program.Start();
		Program.Run("wait 2.3");
	}

	// the commands, one after another; what the screen shows after the last
	static string Run(params string[] lines)
	{
		string screen = null;
		foreach (var line in lines) screen = Program.Run(line);
		return screen;
	}

	[Fact]
	public void WholeRun()
	{
		Start();
		Run("button newGame", "tap HelpBG", "wait 1", "click", "touch candy");
		Assert.Contains("sound jump", output.ToString());
		Assert.Contains("sound eatcandy", output.ToString());
		var screen = Run("fall", "wait 0.5");
		Assert.StartsWith("shown: OverBg", screen);
		Assert.Contains("distance 5m | candies 1 | total 1 | best 1", screen);
		Assert.Contains("runner die | candies on screen 0 | land1 x 0", screen);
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
