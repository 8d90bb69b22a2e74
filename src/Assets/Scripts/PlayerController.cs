/*
 * Handles jumps and death by falling. A click while running gives upward velocity 630 on the first
 * jump and 770 on the second. ColliderController resets the jump count on touching land. Dropping
 * below y -350 stops the run, plays die, and raises GameOver 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	public static bool run;
	public AudioClip  jumpM; 

	public static int jump;
	// Use this for initialization
	void Start () {
		run = false;
		jump = 0;
	}
	IEnumerator die(){
		GetComponent<tk2dSpriteAnimator>().Play("die");
		yield return new WaitForSeconds(0.5f);
		GameEventManager.triggerGameOver ();
		}
	// Update is called once per frame
	void Update () {


		if (Input.GetKeyDown (KeyCode.Mouse0) && jump<2 && run) {
			Vector3 touchPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(touchPoint.y < 230 || touchPoint.x > -450){
			EffectMusicController.Instance.Play (jumpM); 
			jump ++;
				if(jump == 1){
							gameObject.rigidbody.velocity = new Vector3(0, 630, 0);
			}
				if (jump == 2) {
							gameObject.rigidbody.velocity = new Vector3(0, 770, 0);
			}
			}
		}
		if (transform.position.y < -350&&run) {
			run = false;
			StartCoroutine("die");
		}
	}
}
