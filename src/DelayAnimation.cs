/*
 * Loops forever: waits, plays the Animation, plays the sound 0.1 s later, then waits 5 to 7 whole
 * seconds and starts again.
 */
using UnityEngine;
using System.Collections;

public class DelayAnimation : MonoBehaviour {

	public AudioSource animalSound;

	void Start () {
		animalSound.Stop ();
		StartCoroutine (delayAnimation());
	}

	IEnumerator delayAnimation(){
		// Integer Random.Range excludes the maximum, so this wait is always 1 second.
		yield return new WaitForSeconds(Random.Range(1,2));
		GetComponent<Animation>().Play ();
		yield return new WaitForSeconds (0.1f);
		animalSound.Play ();
		yield return new WaitForSeconds(Random.Range(5,8));
		StartCoroutine (delayAnimation());
	}
}
