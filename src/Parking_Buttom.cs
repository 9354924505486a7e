/*
 * Sets ParkingTrigger.Isouter_ButtomCollider while a Player-tagged collider overlaps this bay
 * edge; while any edge flag is true, parking is refused.
 */
using UnityEngine;

public class Parking_Buttom : MonoBehaviour {

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_ButtomCollider = true;

        }

    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ParkingTrigger.Isouter_ButtomCollider = false;
        }

    }
}
