using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {

	public static int currentLevel;
	public static float timeLeft;
	private Text timeText;

	// Use this for initialization
	void Start () {
		timeText = GetComponent<Text>();
	}

	// Update is called once per frame
	void Update () {
		//a level that starts with no time left is untimed
		if (GamePlay.GameStart && timeLeft > 0){
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0){
				timeLeft = 0;
				GamePlay gamePlay = (GamePlay)FindObjectOfType(typeof(GamePlay));
				gamePlay.getMoreTimePanel();
			}
		}
		timeText.text = (int)timeLeft + "";
	}
}
