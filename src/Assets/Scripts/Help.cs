using UnityEngine;

public class Help : MonoBehaviour {
	public GameObject helpBG;

	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// OnMouseDown only fires if this object has a collider.
	/// </summary>
	void OnMouseDown(){
		helpBG.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	}
}
