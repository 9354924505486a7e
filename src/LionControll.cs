/*
 * Steers the player vehicle held by the GamePlay on the same object, but only while
 * GamePlay.GameStart is set. Each frame it turns the player by the Horizontal axis and sets its
 * velocity from the Vertical axis. Fire1 and Fire2 attack with modes 2 and 1, and collisions start
 * GamePlay's effect with the impact speed.
 */
using UnityEngine;

public class LionControll : MonoBehaviour {

	[System.Serializable]
	public class InputSetting {
		public float forwardAxis;
		public float turnAxis;
	}

	public InputSetting inputSetting = new InputSetting();
	public float speed = 10f;
	public float turnSpeed = 90f;
	private GamePlay gamePlay;

	// Use this for initialization
	void Start () {
		gamePlay = GetComponent<GamePlay>();
	}

	// Update is called once per frame
	void Update () {
		if (!GamePlay.GameStart){ return; }
		GameObject player = gamePlay.PlayerVehicle;
		inputSetting.forwardAxis = Input.GetAxis("Vertical");
		inputSetting.turnAxis = Input.GetAxis("Horizontal");
		player.transform.Rotate(0, inputSetting.turnAxis * turnSpeed * Time.deltaTime, 0);
		// Velocity is replaced every frame, so axis 0 stops the player; Vertical 0.5 at speed 10
		// gives 5 units a second forward.
		player.GetComponent<Rigidbody>().velocity = player.transform.forward * inputSetting.forwardAxis * speed;

		if (Input.GetButtonDown("Fire1")){ attack(player, 2); }
		else if (Input.GetButtonDown("Fire2")){ attack(player, 1); }
	}

	//strike the prey the lion touches
	void attack(GameObject player, float mode){
		Lion lion = player.GetComponent<Lion>();
		lion.attackMode = mode;
		Animation anim = player.GetComponentInChildren<Animation>();
		if (anim.GetClip("dino_attack") != null){ anim.CrossFade("dino_attack"); }
		else { anim.CrossFade("Lion_Attack"); }
		lion.attack();
	}

	void OnCollisionEnter(Collision collision){
		StartCoroutine(gamePlay.collisioneffect(collision.relativeVelocity.magnitude));
	}
}
