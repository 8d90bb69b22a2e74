/*
 * Runs the flow and UI of each run. It listens to the three GameEventManager events to reset the
 * scene, to start or stop movement through the static run flags on BGMove, LandMove and
 * PlayerController, and to show the help or game-over panels. Update adds distance while
 * PlayerController.run is set, combines distance with the candy count into a total, saves any new
 * best to PlayerPrefs, and refreshes every text mesh. The remaining methods handle pause, return
 * to title, quit, the music toggle, sharing and feedback.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour {

	public GameObject Title;
	public GameObject MainGame;
	public GameObject OverBg;
	public GameObject PauseBG;
	public GameObject HelpBG;
	public GameObject land1;
	public GameObject land2;
	public GameObject player;
	public tk2dTextMesh score;
	public tk2dTextMesh Overscore;
	public tk2dTextMesh Bestscore;
	public tk2dTextMesh candy;
	public tk2dTextMesh Overcandy;
	public tk2dTextMesh all;
	/// <summary>
	/// Static so that LandMove can read it to pick the scroll speed. GameStart resets it to 0.
	/// </summary>
	public static float scoreNum=0;
	public GameObject newrecord;
	int bestScore;
	int allNum;
	/// <summary>
	/// Static and read by each candy, which destroys itself while this is true. It is false only
	/// between gameStart and GameOver.
	/// </summary>
	public static bool over;
	public AudioClip BGM;

	public GameObject Music;
	public GameObject quitBG;

	int music;
	void Awake(){
		// A stored 1 means muted. A missing key reads as 0, so the icon defaults to musicON.
		music = PlayerPrefs.GetInt ("13866_music");
		if (music == 1) {
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("musicOFF");
		}else{
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("musicON");}
	}
	// Use this for initialization
	void Start () 
	{
		BackgroundMusicController.Instance.Play (BGM);
		over = true;
		bestScore = PlayerPrefs.GetInt("13866_best");
		// GameStart (raised by newGame) puts the scene into a waiting state with help shown,
		// gameStart (raised by a StartBG tap) starts movement, and GameOver shows the over panel.
		GameEventManager.gameStart += new GameEventManager.GameEvent(gameStart);
		GameEventManager.GameStart +=new GameEventManager.GameEvent(GameStart);
		GameEventManager.GameOver +=new GameEventManager.GameEvent(GameOver);


	}

	void GameStart(){
		over = true;
		BGMove.run=false;
		LandMove.run=false;
		PlayerController.run=false;
		scoreNum=0;
		ColliderController.candyNum = 0;
		HelpBG.SetActive (true);
		newrecord.SetActive (false);
		player.GetComponent<tk2dSpriteAnimator> ().Play ("stop");
		// Puts both land segments and the player back at their starting points, so the next run
		// begins from the same layout.
		land1.transform.position = new Vector3(0,0,-0.2f);
		land2.transform.position = new Vector3(13600,0,-0.2f);
		player.transform.position=new Vector3(-330,-79,-0.3f);
	}
	void gameStart(){
		over =false;
		BGMove.run=true;
		LandMove.run=true;
		PlayerController.run=true;
		player.GetComponent<tk2dSpriteAnimator> ().Play ("player");
	}
	void GameOver(){
		over = true;
		OverBg.SetActive(true);
		BGMove.run=false;
		LandMove.run=false;
		PlayerController.run=false;

		land1.transform.position = new Vector3(0,0,-0.2f);
		land2.transform.position = new Vector3(13600,0,-0.2f);
	}
	//开始界面点击“开始游戏”后的操作
	void newGame(){
		Title.SetActive (false);
		OverBg.SetActive (false);
		iTween.CameraFadeTo (0.5f, 0.5f); 
		GameEventManager.triggerGameStart ();
	}
	//暂停游戏
	void pauseButton(){
		// A timeScale of 0 freezes deltaTime-driven motion. Clearing PlayerController.run also
		// stops distance gain in Update and blocks jumps.
		Time.timeScale = 0;
		PlayerController.run = false;
		PauseBG.SetActive(true);

	}
	//继续游戏
	void pauseContine(){
		Time.timeScale = 1;
		PlayerController.run = true;
		PauseBG.SetActive(false);
	}
	//返回主菜单
	void ReturnTitle(){
		Time.timeScale=1;
		BGMove.run=false;
		LandMove.run=false;
		// Raising GameOver makes the handler activate OverBg, so OverBg must be hidden after this
		// call for the title to show alone.
		GameEventManager.triggerGameOver();
		PlayerController.run = false;
		PauseBG.SetActive(false);
		OverBg.SetActive(false);
		Title.SetActive (true);

		
	}


	//退出
	void quitButton(){
		Application.Quit();

	}
	void noButton(){
		quitBG.SetActive (false);
	}
	void share(){
	
	
		//写入描述
		string mString = "我在“火鸡快跑”中获得了" + PlayerPrefs.GetInt("13866_best") + "的高分！你能打败我么？你也快来试试吧";
		EasySDK.CallShare (mString);
	}
	
	//音乐和音效的设置
	void Changemusic(){
		// Background music and effects are flipped together. The local music flag mirrors them,
		// where 1 means off.
		PlayerPrefsController.Instance.ChangeBgMusicState (); 
		PlayerPrefsController.Instance.ChangeSoundEffectState (); 
		if (music == 0) {
			Debug.Log("guan");
			music = 1;
			PlayerPrefs.SetInt("13866_music",music);
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("musicOFF");
		}else{
			Debug.Log("kai");
			music = 0;
			PlayerPrefs.SetInt("13866_music",music);
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("musicON");}  

	}
	//反馈组件
	void freeBack(){
		
		EasySDK.CallFeedBack();
	}
	void Update(){
		if (PlayerController.run) {
			// Distance grows by 5 per second, so 2 s of running adds 10 m.
			scoreNum += Time.deltaTime *5;
			}

		// The total is the whole metres times the candy count times 0.2, truncated. For example,
		// 37 m and 4 candies give 37*4*0.2 = 29.6, which becomes 29. With no candies the total is
		// 0.
		allNum = (int)(((int)scoreNum) * ColliderController.candyNum * 0.2f);
		// A new best is saved the moment it is passed and the record badge appears. GameStart
		// hides the badge again.
		if (allNum > bestScore) {
			bestScore = allNum;
			PlayerPrefs.SetInt("13866_best", bestScore);
			newrecord.SetActive(true);
				}
		all.text = ""+allNum;
		score.text = "" + (int)scoreNum + "m";
		Overscore.text = "" + (int)scoreNum + "m";
		Bestscore.text = "" + bestScore;
		this.candy.text = "" +ColliderController.candyNum;
		Overcandy.text = "" + ColliderController.candyNum;
	// Escape opens the quit dialog only while the title or the game-over panel is visible.
	if(Input.GetKey(KeyCode.Escape))
		{
		if(Title.activeSelf||OverBg.activeSelf){
				
			quitBG.SetActive(true);
		}
			
		}
	}
	
	

}
