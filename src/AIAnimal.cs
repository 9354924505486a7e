/*
 * Steers an animal with a NavMeshAgent. It patrols its own waypoint group until playerOnSight is
 * true, then runs away from or toward the player depending on type, and stops steering once dead
 * is set. Clips are found by their order in the Animation component: index 1 walks, 2 runs, 3
 * dies.
 */
using UnityEngine;
using UnityEngine.AI;

public class AIAnimal : MonoBehaviour {

    GameObject waypoint;
    GameObject[] waypoints;

    public int waypointsNumber;
    int NextDest;

    NavMeshAgent agent;

    public bool playerOnSight;

    public GameObject Player;

    public AnimalType type;

    public float walkSpeed;
    public float runSpeed;

    public bool dead;

    /// <summary>
    /// Has four slots filled in component order, so the Animation component needs exactly four
    /// clips: more overflow the array, and fewer leave names null.
    /// </summary>
    string[] animationName;

    TrollyManagement LevelData;

    public enum AnimalType
    {
        Fleet,attack
    }

	// Use this for initialization
	void Start () 
	{
        dead = false;
        agent = GetComponent<NavMeshAgent>();
        playerOnSight = false;

        getAnimationNames(GetComponent<Animation>());

        // Waypoint groups are tagged wayPoint and named with an integer after an underscore, such
        // as Path_2. The last group whose number equals waypointsNumber is kept, and a name
        // without that integer makes int.Parse throw.
        waypoints = GameObject.FindGameObjectsWithTag("wayPoint");
        Debug.Log(waypoints.Length);

        foreach (GameObject obj in waypoints)
        {
            int num = int.Parse(obj.name.Split('_')[1]);

            if (num == waypointsNumber)
            {
                waypoint = obj;
            }
        }

        NextDest = UnityEngine.Random.Range(0, waypoint.transform.childCount);

        Debug.Log(NextDest);

        LevelData =(TrollyManagement) FindObjectOfType(typeof(TrollyManagement));

    }
	
	// Update is called once per frame
	void Update () 
	{
        if (!playerOnSight && !dead)
        {
            if (agent.remainingDistance < 0.5f)
            {
                // On arrival the next child becomes the target and the index wraps: with three
                // children and NextDest at 2, the animal heads to child 2 and its next target is
                // child 0.
                agent.SetDestination(waypoint.transform.GetChild(NextDest).transform.position);

                NextDest = (NextDest + 1) % waypoint.transform.childCount;
            }

            if (agent.remainingDistance > 0.5f)
            {
                GetComponent<Animation>().CrossFade(animationName[1]);
            }
           
            if (GetComponent<Animation>().IsPlaying(animationName[1]))
            {

                agent.speed = walkSpeed;
            }
        }
        else if (playerOnSight && !dead)
        {
            if (type == AnimalType.Fleet)
            {
                // A fleeing animal targets the point 8 units past itself, straight away from the
                // player. An attacker targets the point 1.5 units short of the player.
                Vector3 direction = transform.position - Player.transform.position;
                agent.SetDestination(transform.position + direction.normalized * 8);
            }
            else if(type == AnimalType.attack)
            {

                Vector3 direction = Player.transform.position-transform.position;
                agent.SetDestination(Player.transform.position - direction.normalized * 1.5f);
            }
            if (agent.remainingDistance > 0.5f)
            {
                GetComponent<Animation>().CrossFade(animationName[2]);
            }
            if (GetComponent<Animation>().IsPlaying(animationName[2]))
            {
                agent.speed = runSpeed;
            }
        }


    }

    void getAnimationNames(Animation anim)
    {
        animationName = new string[4];
        int i = 0;
        foreach(AnimationState state in anim)
        {

            animationName[i] = state.name;

            i++;
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") { playerOnSight = true; Player = other.gameObject; }
    }
    public void DeadAnimal()
    {
        Debug.Log(animationName[3]);

        GetComponent<Animation>().CrossFade(animationName[3]);

    }

}
