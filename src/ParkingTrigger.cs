/*
 * Decides when the player's car counts as parked and runs the completion sequence. This inner
 * trigger tracks whether the car is inside the bay, and the four edge scripts set the static
 * Isouter_ flags while the car touches an edge. Update accepts the park only when the car is
 * inside, clear of every edge, nearly stationary and facing the bay's front trigger.
 */
using UnityEngine;
using System.Collections;

public class ParkingTrigger : MonoBehaviour {

    /// <summary>
    /// Static, so every bay shares these flags; Start resets them and the edge scripts set and
    /// clear them.
    /// </summary>
    public static bool Isouter_topCollider;
    public static bool Isouter_ButtomCollider;
    public static bool Isouter_LeftCollider;
    public static bool Isouter_RightCollider;

    public bool IsinnerCollider;

    /// <summary>
    /// Update reads this car once the player is inside, so it must already be set by then.
    /// </summary>
    public static GameObject PlayerCar;

    /// <summary>
    /// Static latch that stops levelComplete from starting again on later frames while the car
    /// stays parked.
    /// </summary>
    public static bool parked;

    private bool vehicleStoped;
    private bool vehicleStoped2;

    private Transform bg;
    private GamePlay gamePlay;

    // Use this for initialization
    void Start() {

        IsinnerCollider = false;
        Isouter_topCollider = false;
        Isouter_ButtomCollider = false;
        Isouter_LeftCollider = false;
        Isouter_RightCollider = false;

        gamePlay = (GamePlay)FindObjectOfType(typeof(GamePlay));

        parked = false;

        bg = transform.parent.gameObject.transform.GetChild(0).transform;

    }

    // Update is called once per frame
    void Update() {


        if (IsinnerCollider)
        {
            if (!Isouter_topCollider && !Isouter_ButtomCollider && !Isouter_LeftCollider && !Isouter_RightCollider)
            {
                if (PlayerCar.GetComponent<Rigidbody>().velocity.magnitude < 0.01)
                {
                    Vector3 forwards = PlayerCar.transform.TransformDirection(Vector3.forward);

                    RaycastHit hit;

                    Debug.Log(Physics.Raycast(PlayerCar.transform.position, forwards, out hit, 50));

                    // A ray of up to 50 units along the car's forward axis must hit
                    // ParkedoutTopTrigger as its nearest object, so a car parked facing the other
                    // way does not complete.
                    if (Physics.Raycast(PlayerCar.transform.position, forwards, out hit, 50))
                    {

                        Debug.Log(hit.collider.gameObject.name);

                        if (hit.collider.gameObject.name == "ParkedoutTopTrigger")
                        {
                            Debug.Log(parked);

                            if (!parked)
                            {
                                Debug.Log("Parked");
                                parked = true;

                                StartCoroutine(levelComplete());
                            }

                        }
                    }
                }
            }


        }

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            IsinnerCollider = true;

        }

    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            IsinnerCollider = false;
            bg.GetComponent<Renderer>().material.color = Color.yellow;
            Debug.Log("carExit");
        }

    }

    IEnumerator levelComplete()
    {
        gamePlay.enemyDown();

        bg.GetComponent<Renderer>().material.color = new Color32(102, 255, 255, 255);
        yield return new WaitForSeconds(1f);
        bg.GetComponent<Renderer>().material.color = new Color32(255, 255, 51, 255);
        yield return new WaitForSeconds(1f);
        bg.GetComponent<Renderer>().material.color = new Color32(51, 255, 51, 255);
        yield return new WaitForSeconds(1f);

        // If the game stopped during the three one-second flashes, the bay stays active and parked
        // stays true, so no second completion starts.
        if (!GamePlay.GameStart)
            yield break;

        gamePlay.LeveComplete();
        parked = false;
        transform.parent.gameObject.SetActive(false);
    }

}
