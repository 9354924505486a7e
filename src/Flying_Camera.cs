/*
 * Eases this camera toward currentMount's position and rotation every frame, and setMount switches
 * which mount it chases.
 */
using UnityEngine;

public class Flying_Camera : MonoBehaviour
{
    public Transform currentMount;
    public float speedFactor = 0.1f;
    public int currentTarget;
    public Transform[] alltarget;

    // Use this for initialization
    void Start()
    {
        currentTarget = PlayerPrefs.GetInt("UINumber");
    }

    // Update is called once per frame
    void Update()
    {
        // The fraction moved is speedFactor * deltaTime, e.g. 0.1 × 0.016 ≈ 0.0016 of the
        // remaining gap per frame, so the approach is slow and slows further as it closes.
        transform.position = Vector3.Lerp(transform.position, currentMount.position, speedFactor * Time.deltaTime);

        transform.rotation = Quaternion.Slerp(transform.rotation, currentMount.rotation, speedFactor * Time.deltaTime);
    }

    public void setMount(Transform newMount)
    {
        currentMount = newMount;
    }
}
