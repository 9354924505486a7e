/*
 * Bobs, tilts and pulses an object around the pose recorded in Start, using sine waves of
 * Time.time.
 */
using UnityEngine;

public class Float_Animation : MonoBehaviour {

	private float ty0; float rx0; float rz0;
	public float ry0;
	private float sx0; float sz0; float sy0;
	public float tyOffset;
	public float speed;

	// Use this for initialization
	void Start () {
		ty0 = transform.localPosition.y;
		rx0 = transform.eulerAngles.x;
		rz0 = transform.eulerAngles.z;
		sx0 = this.transform.localScale.x;
		sz0 = this.transform.localScale.z;
		sy0 = this.transform.localScale.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Y swings between ty0 - tyOffset and ty0 + tyOffset; e.g. tyOffset 0.5 gives a 1-unit
		// range.
		transform.localPosition = new Vector3(transform.localPosition.x,ty0-(tyOffset*Mathf.Sin(speed*Time.time)),transform.localPosition.z);
		// X tilts ±1 degree at a fixed rate and Z ±2 degrees at speed, while Y is held at the
		// public ry0.
		Vector3 angle = new Vector3(rx0+(1f*(Mathf.Sin(1f*Time.time))),ry0,rz0+(2f*(Mathf.Sin(speed*Time.time))));
		// X and Y scale grow and shrink together by 0.1; Z keeps its current value.
		transform.localScale = new Vector3(sx0+(0.1f*(Mathf.Sin(speed*Time.time))),sy0+(0.1f*(Mathf.Sin(speed*Time.time))),transform.localScale.z);

		transform.localEulerAngles = angle;
	}
}
