/*
 * Waits 3.5 seconds in a coroutine, then loads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Wait());

	}

	IEnumerator Wait() 
	{
				yield return new WaitForSeconds(3.5f);
				SceneManager.LoadScene("MainMenu");
	}
}
