/*
 * Keeps this object oriented like the main camera every frame, once a one-second delay has fetched
 * Camera.main.
 */
using UnityEngine;
using System.Collections;

public class CameraFacingBillboard : MonoBehaviour
{
    public Camera m_Camera;
	private bool delay;

    void Start ()
	{
		StartCoroutine(delayStart());
	}

    void Update ()
    {
		if (delay == false) {
			return;
		}
		if (m_Camera == null) {
			return;
		}
		
			// Copies the camera's forward and up directions rather than pointing at the camera's
			// position.
			transform.LookAt (transform.position + m_Camera.transform.rotation * Vector3.forward,
		                  m_Camera.transform.rotation * Vector3.up);
	
		}

	IEnumerator delayStart(){
		yield return new WaitForSeconds (1f);
		m_Camera = Camera.main;
		Debug.Log (Camera.main);
		delay = true;
	}
}
