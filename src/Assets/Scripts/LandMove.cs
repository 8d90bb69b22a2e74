/*
 * Scrolls a land segment left while the shared run flag is set, and moves it forward by 2*hight
 * once x reaches -hight. The shared MoveSpeed is set from distance: 400 below 100, rising by 100
 * for each further 100, up to 800 from 400 on.
 */
using UnityEngine;

public class LandMove : MonoBehaviour {
	public static bool run;
	public static float MoveSpeed;

	public float hight;
	// Use this for initialization
	void Start () {
		run = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (run) {
				transform.Translate(Vector3.left * MoveSpeed *Time.deltaTime);
				if(transform.position.x <= -hight)
					transform.position += new Vector3(2*hight,0,0);
			}

		if(ButtonManager.scoreNum<100){
			MoveSpeed=400;
		}else if(ButtonManager.scoreNum<200){
			MoveSpeed=500;
		}else if(ButtonManager.scoreNum<300){
			MoveSpeed=600;
		}else if(ButtonManager.scoreNum<400){
			MoveSpeed=700;
		}else{
			MoveSpeed=800;
		}
	}
}
