/*
 * After the object starts, a coroutine waits 2.2 seconds, then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;


public class LogoScript : MonoBehaviour {
	void Start () {

		StartCoroutine("wait");
		
	}


	IEnumerator wait(){



		yield return new WaitForSeconds(2.2f);

		Application.LoadLevel(1);
	



	}
	
	
	void Update () {
	
	}
}
