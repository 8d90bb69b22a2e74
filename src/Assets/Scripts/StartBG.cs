using UnityEngine;

public class StartBG : MonoBehaviour {

	
	// Use this for initialization
	void Start () 
	{
	}
	void OnMouseDown(){
		// Hides itself, then fires gameStart, which sets the run flags and starts candy spawning.
		gameObject.SetActive (false);
		GameEventManager.triggergameStart ();
	}
	// Update is called once per frame
	void Update () 
	{
		
			
	}
}
