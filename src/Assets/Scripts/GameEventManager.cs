/*
 * Static hub for three parameterless game events. Each trigger raises its event only when the
 * event has subscribers, so a trigger with none does nothing.
 */
using UnityEngine;

public class GameEventManager{

	public delegate void GameEvent ();
	
	public static event GameEvent GameStart;
	public static event GameEvent GameOver;
	public static event GameEvent gameStart;

	public static void triggerGameStart(){
		if(GameStart != null){
			GameStart ();
		}
	}
	
	public static void triggerGameOver(){
		if(GameOver != null){
			GameOver ();
		}
	}
	public static void triggergameStart(){
		if(gameStart != null){
			gameStart ();
		}
	}
}
