using UnityEngine;

public class ColliderController : MonoBehaviour {
	public static int candyNum;
	public AudioClip  eatcandy; 

	// Use this for initialization
	void Start () {
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "candy") {
			EffectMusicController.Instance.Play (eatcandy);
			Destroy(other.gameObject);
			// ButtonManager.GameStart resets this count.
			candyNum ++;
		}
		if(other.tag == "land"){
			// Landing resets the jump count, which allows a double jump again.
			PlayerController.jump=0;
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
