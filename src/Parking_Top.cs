/*
 * Sets ParkingTrigger.Isouter_topCollider while a Player-tagged collider overlaps this bay edge;
 * while any edge flag is true, parking is refused.
 */
using UnityEngine;

public class Parking_Top : MonoBehaviour {

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_topCollider = true;

        }

    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_topCollider = false;
        }

    }
}
