/*
 * Sets ParkingTrigger.Isouter_RightCollider while a Player-tagged collider overlaps this bay edge;
 * while any edge flag is true, parking is refused.
 */
using UnityEngine;

public class Parking_Right : MonoBehaviour {

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_RightCollider = true;

        }

    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_RightCollider = false;
        }

    }
}
