/*
 * Sets ParkingTrigger.Isouter_LeftCollider while a Player-tagged collider overlaps this bay edge;
 * while any edge flag is true, parking is refused.
 */
using UnityEngine;

public class Parking_Left : MonoBehaviour {

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_LeftCollider = true;

        }

    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_LeftCollider = false;
        }

    }
}
