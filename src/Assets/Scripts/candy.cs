using UnityEngine;

public class candy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		}
	
	// Update is called once per frame
	void Update () {
		if(LandMove.run){
			transform.Translate (Vector3.left * LandMove.MoveSpeed * Time.deltaTime);
		}
		// Removed past x=-1200 or whenever ButtonManager.over is set, so all candies clear at game
		// over and between runs.
		if (transform.position.x < -1200||ButtonManager.over) {
			Destroy(gameObject);
				
				}
		
	}
}
