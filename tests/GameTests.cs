/*
 * Drives the game through the host's text commands and checks the screen line that Program.Run
 * returns, the printed sound, share and feedback lines, and the saved prefs. Each test begins with
 * Fresh, Start or Running, which reset static state, load the logo level, wait into the game level
 * and, for Running, begin a run. All waits are whole 1/20 s frames.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the engine stand-in and the game keep static state.
public class GameTests
{
	static StringWriter output;

	// a fresh start of the program: static state as in a new process, and empty prefs unless kept
	static void Fresh(bool keepPrefs = false)
	{
		// DeleteAll also rewrites the prefs file, so a test that seeds prefs first, or reads what
		// an earlier run saved, passes keepPrefs.
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		GameObject.scene.Clear();
		Time.timeScale = 1;
		Application.hasQuit = false;
		Console.SetOut(output = new StringWriter());
		// Nulls every non-const, non-readonly static field of the global-namespace types, booleans
		// becoming false; UnityEngine types are skipped, which is why scene, timeScale and hasQuit
		// are reset by hand above.
		foreach (var t in typeof(ButtonManager).Assembly.GetTypes())
			if (t.Namespace == null)
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
		Program.Start();
	}

	// the commands, one after another; what the screen shows after the last
	static string Run(params string[] lines) => lines.Aggregate("", (screen, line) => Program.Run(line));

	// the game level loaded and started, and then a run started
	static string Start(bool keepPrefs = false) { Fresh(keepPrefs); return Run("wait 2.3"); }
	/// <summary>
	/// A run begins only after the help panel shown by newGame is tapped.
	/// </summary>
	static string Running(bool keepPrefs = false) { Start(keepPrefs); return Run("button newGame", "tap HelpBG"); }

	static float Volume(MonoBehaviour controller) => controller.GetComponent<AudioSource>().volume;

	[Fact]
	public void Job01_Logo()
	{
		Fresh();
		Assert.Equal("logo", Run("wait 2.2"));
		Assert.StartsWith("shown: Title |", Run("wait 0.05"));
	}

	[Theory]
	[InlineData(0, "musicON")]
	[InlineData(1, "musicOFF")]
	public void Job02_TitleAndMusic(int music, string sprite)
	{
		PlayerPrefs.DeleteAll();
		// Only the 13866_music key is seeded: it picks the sprite, while BGM volume 0.5 is
		// expected either way.
		PlayerPrefs.SetInt("13866_music", music);
		Assert.StartsWith("shown: Title |", Start(keepPrefs: true));
		Assert.Contains("music " + sprite, Run("wait 0.05"));
		Assert.Contains("music BGM looped at volume 0.5", output.ToString());
	}

	[Fact]
	public void Job03_MusicOnOff()
	{
		Start();
		Assert.Contains("music musicOFF", Run("button Changemusic"));
		// A sum of 0 means both controllers are muted; later a sum of 1 means 0.5 each.
		Assert.Equal(0, Volume(BackgroundMusicController.Instance) + Volume(EffectMusicController.Instance));
		Assert.Contains("music musicOFF", Start(keepPrefs: true));
		Assert.Contains("music BGM looped at volume 0", output.ToString());
		Assert.Contains("music musicON", Run("button Changemusic"));
		Assert.Equal(1, Volume(BackgroundMusicController.Instance) + Volume(EffectMusicController.Instance));
	}

	[Fact]
	public void Job04_NewGame()
	{
		Running();
		Run("wait 1", "touch candy", "fall", "wait 0.5", "button newGame");
		Assert.Equal(0.5f, iTween.fade);
		// After game over, newGame has put the player back at its start y of -79 and set the fade
		// to 0.5.
		Assert.Equal(-79, Program.game.player.transform.position.y);
		var screen = Run("wait 0.05");
		Assert.StartsWith("shown: HelpBG | distance 0m | candies 0", screen);
		Assert.EndsWith("runner stop | candies on screen 0 | land1 x 0", screen);
	}

	[Fact]
	public void Job05_StartRun()
	{
		Assert.StartsWith("shown:  |", Running());
		Assert.Contains("runner player", Run("wait 0.05"));
		Assert.True(LandMove.run && BGMove.run && PlayerController.run);
	}

	[Fact]
	public void Job06_ScrollingWorld()
	{
		Running();
		var background = GameObject.scene.Find(g => g.name == "background").transform;
		Assert.Contains("distance 5m", Run("wait 1"));
		// 20 frames at land speed 400 move the land by 400 and the background, at speed 100, by
		// 100.
		Assert.Equal(-400, Program.game.land1.transform.position.x);
		Assert.Equal(-100, background.position.x);
		Program.game.land1.transform.position = new Vector3(-13590, 0, 0);
		background.position = new Vector3(-955, 0, 0);
		// The expected 13590 equals -13590 less one 20-unit step plus 2×13600.
		Assert.Contains("land1 x 13590", Run("wait 0.05"));
		Assert.Equal(960, background.position.x);
	}

	[Theory]
	[InlineData(99, 400)]
	[InlineData(199, 500)]
	[InlineData(299, 600)]
	[InlineData(399, 700)]
	[InlineData(400, 800)]
	public void LandSpeedByDistance(float distance, float speed)
	{
		Running();
		ButtonManager.scoreNum = distance;
		Run("wait 0.05");
		Assert.Equal(speed, LandMove.MoveSpeed);
	}

	[Fact]
	public void Job07_Candies()
	{
		Running();
		Run("wait 1");
		var first = GameObject.scene.Single(g => g.tag == "candy").transform.position;
		// The first candy appears at x 1200 on one of five heights 40 apart.
		Assert.Equal(1200, first.x);
		Assert.Contains(first.y, new float[] { 0, 40, 80, 120, 160 });
		Assert.Contains("candies on screen 2", Run("wait 1"));
		Assert.Equal(800, GameObject.scene.First(g => g.tag == "candy").transform.position.x);
		GameObject.scene.First(g => g.tag == "candy").transform.position = new Vector3(-1190, 0, 0);
		Assert.Contains("candies on screen 1", Run("wait 0.05"));
		Run("fall", "wait 0.5");
		for (int i = 0; i < 40; i++) Assert.Contains("candies on screen 0", Run("wait 0.05"));
	}

	[Fact]
	public void Job08_Jump()
	{
		Running();
		var body = Program.game.player.rigidbody;
		Run("click");
		Assert.Equal(630, body.velocity.y);
		Run("click");
		Assert.Equal(770, body.velocity.y);
		body.velocity = new Vector3();
		// After landing, a click at screen y 630 leaves the velocity at 0, and the four clicks so
		// far played only two jump sounds.
		Run("click", "touch land", "click 10 630");
		Assert.Equal(0, body.velocity.y);
		Assert.Equal(2, output.ToString().Split("sound jump").Length - 1);
		Run("click");
		Assert.Equal(630, body.velocity.y);
	}

	[Fact]
	public void Job09_EatCandy()
	{
		Running();
		Run("wait 1", "touch candy");
		Assert.Contains("sound eatcandy at volume 0.5", output.ToString());
		Assert.Contains("candies 1 | total 1 | best 1 | music musicON | runner player | candies on screen 0", Run("wait 0.05"));
	}

	[Fact]
	public void Job10_ScoreAndBest()
	{
		Running();
		// Five seconds of running read 25m; the best of 5 brings up newrecord and is saved under
		// 13866_best.
		Assert.StartsWith("shown: newrecord | distance 25m | candies 1 | total 5 | best 5 |", Run("wait 1", "touch candy", "wait 4"));
		Assert.Equal(5, PlayerPrefs.GetInt("13866_best"));
		Running(keepPrefs: true);
		// The second run's total of 2 stays below the kept best of 5, so newrecord stays hidden.
		Assert.StartsWith("shown:  | distance 10m | candies 1 | total 2 | best 5 |", Run("wait 1", "touch candy", "wait 1"));
	}

	[Fact]
	public void Job11_WholeRunToGameOver()
	{
		Running();
		Run("wait 1", "click", "touch candy");
		// The die clip plays by 0.45 s after the fall frame; the over panel follows one frame
		// later.
		Assert.Contains("runner die", Run("fall", "wait 0.45"));
		Assert.StartsWith("shown: OverBg", Run("wait 0.05"));
		Assert.Equal("5m 1", Program.game.Overscore.text + " " + Program.game.Overcandy.text);
		Assert.EndsWith("runner die | candies on screen 0 | land1 x 0", Run("wait 1"));
	}

	[Fact]
	public void Job12_PauseAndContinue()
	{
		Running();
		Run("wait 1");
		var screen = Run("button pauseButton", "wait 1");
		// While paused for a second, the distance stays 5m and land1 stays at -400.
		Assert.StartsWith("shown: PauseBG | distance 5m", screen);
		Assert.EndsWith("candies on screen 1 | land1 x -400", screen);
		Assert.StartsWith("shown:  | distance 10m", Run("button pauseContine", "wait 1"));
	}

	[Fact]
	public void Job13_BackToTitle()
	{
		Running();
		Assert.StartsWith("shown: Title |", Run("button pauseButton", "button ReturnTitle"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(PlayerController.run || LandMove.run || BGMove.run);
		Running();
		Assert.StartsWith("shown: Title |", Run("fall", "wait 0.5", "button ReturnTitle"));
	}

	[Fact]
	public void Job14_Quit()
	{
		Start();
		Assert.StartsWith("shown: Title quitBG |", Run("escape"));
		Assert.StartsWith("shown: Title |", Run("button noButton"));
		Running();
		Assert.StartsWith("shown:  |", Run("escape"));
		Run("fall", "wait 0.5");
		Assert.StartsWith("shown: OverBg quitBG |", Run("escape"));
		Run("button quitButton");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void Job15_Share()
	{
		PlayerPrefs.SetInt("13866_best", 42);
		Start(keepPrefs: true);
		Run("button share");
		Assert.Contains("share: 我在“火鸡快跑”中获得了42的高分！", output.ToString());
	}

	[Fact]
	public void Job16_Feedback()
	{
		Start();
		Run("button freeBack");
		Assert.Contains("feedback form opened", output.ToString());
	}

	[Fact]
	public void Job17_ButtonClickSound()
	{
		Start();
		EffectMusicController.Instance.PlayButtonAudio();
		Assert.Contains("sound button_click at volume 0.5", output.ToString());
	}

	[Fact]
	public void Job18_SavedAudioAndReviewStates()
	{
		Fresh();
		var prefs = PlayerPrefsController.Instance;
		// After Fresh and the first Instance, the three keys read 1, 1 and 0.
		Assert.Equal(new[] { 1, 1, 0 }, new[] { PlayerPrefs.GetInt("13866_Game_BGMusicState"), PlayerPrefs.GetInt("13866_Game_SoundEffectState"), PlayerPrefs.GetInt("13866_Game_ReviewState") });
		prefs.ChangeReviewState();
		prefs.ChangeReviewState();
		Assert.Equal(ReviewState.On, prefs.reviewState);
		PlayerPrefs.SetInt("13866_Game_BGMusicState", 0);
		Fresh(keepPrefs: true);
		// A saved BGM state of 0 reads back as turnOff after a restart, while the other two keep
		// their values.
		Assert.Equal(AudioState.turnOff, PlayerPrefsController.Instance.bgMusicState);
		Assert.Equal(AudioState.turnOn, PlayerPrefsController.Instance.soundEffectState);
		Assert.Equal(ReviewState.On, PlayerPrefsController.Instance.reviewState);
	}
}
