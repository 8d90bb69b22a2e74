/*
 * Spawns candy during a run. gameStart starts a coroutine that creates a candy every second at x
 * 1200, and GameOver stops it.
 */
using UnityEngine;
using System.Collections;

public class CandyCreate : MonoBehaviour {
	public GameObject candy;

	int ran;
	// Use this for initialization
	void Start () {
		
		GameEventManager.gameStart += new GameEventManager.GameEvent(gameStart);
		GameEventManager.GameOver +=new GameEventManager.GameEvent(GameOver);
	}
	void gameStart(){
		StartCoroutine ("CreateCandy");
		}
	void GameOver(){
		StopCoroutine("CreateCandy");
		}
	IEnumerator CreateCandy(){

		while(true){
		yield return new WaitForSeconds(1);
			// The integer Range excludes its maximum, so ran is 0 to 4 and y is one of 0, 40, 80,
			// 120 or 160.
			ran = Random.Range(0,5);
			GameObject m = Instantiate(candy) as GameObject;
			m.transform.position=new Vector3(1200,ran*40,0);
		}
		
		
	
	}
	// Update is called once per frame
	void Update () {

	}
}
