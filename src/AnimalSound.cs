/*
 * Runs an endless wait loop: it waits 2 seconds, because integer Random.Range(2, 3) only returns
 * 2, then 5 to 7 seconds, and then the coroutine restarts itself.
 */
using UnityEngine;
using System.Collections;

public class AnimalSound : MonoBehaviour {

    AudioSource roarSound;

    // Use this for initialization
    void Start () {

        roarSound = GetComponent<AudioSource>();

        StartCoroutine(delayAnimation());

	}

    IEnumerator delayAnimation()
    {
        yield return new WaitForSeconds(Random.Range(2, 3));
        yield return new WaitForSeconds(Random.Range(5, 8));
        StartCoroutine(delayAnimation());
    }
	
}
