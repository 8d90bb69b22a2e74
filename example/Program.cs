// The example host does Unity's part: it builds the two levels from the game's classes, runs the frames
// (1/20 s each) and hands the player's input, one command a line on standard input, to the scripts.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Set each time the game level is built; Screen treats null, or an object no longer in the
	/// scene, as the logo still showing.
	/// </summary>
	public static ButtonManager game;

	public static void Main()
	{
		Start();
		// Stops at the end of input or once Application.Quit has set hasQuit; the screen line of
		// each command is printed.
		for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null; )
			Console.WriteLine(Run(line));
	}

	public static void Start()
	{
		// Index 0 builds the logo, index 1 the game; the logo is built before the first command is
		// read.
		Application.levels = new Action[] { Logo, Game };
		Application.LoadLevel(0);
	}

	public static void Logo()
	{
		new GameObject("logo").AddComponent<LogoScript>();
	}

	public static void Game()
	{
		Make("camera", tag: "MainCamera").AddComponent<Camera>();
		game = Make("buttons").AddComponent<ButtonManager>();
		game.Title = Make("Title");
		game.MainGame = Make("MainGame");
		// Panels start inactive, so Screen lists none of them until a script shows them.
		game.OverBg = Make("OverBg", false);
		game.PauseBG = Make("PauseBG", false);
		game.HelpBG = Make("HelpBG", false);
		game.HelpBG.AddComponent<StartBG>();
		game.HelpBG.AddComponent<Help>().helpBG = game.HelpBG;
		game.quitBG = Make("quitBG", false);
		game.newrecord = Make("newrecord", false);
		game.land1 = Land(0);
		// The second land starts one hight, 13600, to the right of the first.
		game.land2 = Land(13600);
		for (int i = 0; i < 2; i++)
		{
			var bg = Make("background").AddComponent<BGMove>();
			// Tiles sit at 0 and 960 with hight 960: BGMove moves a tile that reaches -960 right
			// by 1920, so -955 less one 5-unit step gives 960.
			bg.transform.position = new Vector3(960 * i, 0, 0);
			bg.MoveSpeed = 100;
			bg.hight = 960;
		}
		game.player = Make("player");
		game.player.transform.position = new Vector3(-330, -79, -0.3f);
		game.player.AddComponent<PlayerController>().jumpM = new AudioClip { name = "jump" };
		game.player.AddComponent<ColliderController>().eatcandy = new AudioClip { name = "eatcandy" };
		game.player.AddComponent<tk2dSpriteAnimator>();
		game.player.AddComponent<Rigidbody>();
		game.score = Text("score");
		game.Overscore = Text("Overscore");
		game.Bestscore = Text("Bestscore");
		game.candy = Text("candy");
		game.Overcandy = Text("Overcandy");
		game.all = Text("all");
		game.Music = Make("Music");
		game.Music.AddComponent<tk2dSlicedSprite>();
		game.BGM = new AudioClip { name = "BGM" };
		// the candy prefab: not itself part of the running scene
		var candy = Make("candy", tag: "candy");
		candy.AddComponent<candy>();
		candy.AddComponent<Collider>();
		// Removed from the scene, the prefab gets no Update and is found neither by
		// FindObjectOfType nor by the candies on screen count.
		GameObject.scene.Remove(candy);
		Make("candyCreate").AddComponent<CandyCreate>().candy = candy;
	}

	static GameObject Make(string name, bool shown = true, string tag = "")
	{
		var g = new GameObject(name) { tag = tag };
		g.SetActive(shown);
		return g;
	}

	static tk2dTextMesh Text(string name)
	{
		return Make(name).AddComponent<tk2dTextMesh>();
	}

	static GameObject Land(float x)
	{
		var land = Make("land", tag: "land");
		land.transform.position = new Vector3(x, 0, -0.2f);
		land.AddComponent<LandMove>().hight = 13600;
		land.AddComponent<Collider>();
		return land;
	}

	// one command: wait SECONDS, click [X Y], escape, tap NAME, button NAME, touch candy|land, fall; then what the screen shows
	public static string Run(string line)
	{
		// Empty entries are dropped, so repeated spaces do no harm; an empty line matches no case
		// and only returns the screen.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault())
		{
			case "wait":
				// Seconds become whole 1/20 s frames, rounded: wait 2.3 runs 46 frames, wait 0.01
				// runs none.
				for (int i = (int)Math.Round(float.Parse(w[1]) * 20); i > 0; i--) Application.Frame(0.05f);
				break;
			case "click":
				// Without coordinates the click lands at the centre of the 960×640 screen.
				Input.mousePosition = w.Length > 2 ? new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0) : new Vector3(480, 320, 0);
				Application.Frame(0.05f, KeyCode.Mouse0);
				break;
			case "escape":
				Application.Frame(0.05f, KeyCode.Escape);
				break;
			case "tap":
				// Sends OnMouseDown to the first active object of that name without running a
				// frame; an unknown name throws.
				GameObject.scene.Find(g => g.name == w[1] && g.activeSelf).SendMessage("OnMouseDown");
				break;
			case "button":
				game.gameObject.SendMessage(w[1]);
				break;
			case "touch":
				// Land always means land1; candy means the first candy component in the scene, and
				// throws when there is none.
				var other = w[1] == "land" ? game.land1 : ((candy)UnityEngine.Object.FindObjectOfType(typeof(candy))).gameObject;
				game.player.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
				break;
			case "fall":
				// Puts the player well below its start y of -79 and runs one frame so the scripts
				// see it there.
				game.player.transform.position = new Vector3(-330, -400, -0.3f);
				Application.Frame(0.05f);
				break;
		}
		return Screen();
	}

	public static string Screen()
	{
		if (game == null || !GameObject.scene.Contains(game.gameObject)) return "logo";
		var shown = new[] { game.Title, game.HelpBG, game.PauseBG, game.OverBg, game.quitBG, game.newrecord }.Where(g => g.activeSelf).Select(g => g.name);
		return "shown: " + string.Join(" ", shown) + " | distance " + game.score.text + " | candies " + game.candy.text + " | total " + game.all.text
			+ " | best " + game.Bestscore.text + " | music " + game.Music.GetComponent<tk2dSlicedSprite>().sprite + " | runner " + game.player.GetComponent<tk2dSpriteAnimator>().clip
			+ " | candies on screen " + GameObject.scene.Count(g => g.tag == "candy") + " | land1 x " + game.land1.transform.position.x;
	}
}
