/*
 * Scrolls a tile left at MoveSpeed per second while the shared run flag is set, moving it 2×hight
 * right once it reaches -hight.
 */
using UnityEngine;

public class BGMove : MonoBehaviour {
	public static bool run;
	public float MoveSpeed;

	public float hight;
	// Update is called once per frame
	void Update () {
		if (run) {
			transform.Translate(Vector3.left * MoveSpeed * Time.deltaTime);
			if(transform.position.x <= -hight)
				transform.position += new Vector3(2*hight,0,0);
		}
	}
}
