/*
 * Destroys its GameObject three seconds after Start, or at once when deleteMe is called.
 */
using UnityEngine;

public class delete : MonoBehaviour {

	void Start (){
		Destroy (this.gameObject,3);
	}
	
	void Update () {
	
	}

	public void deleteMe(){
		Destroy (this.gameObject);
	}
}
