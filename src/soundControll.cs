using UnityEngine;

public class soundControll : MonoBehaviour {

	//apply the sound setting of the main menu at level start
	public void sound_(){
		if (PlayerPrefs.GetInt("soundOnOff") == 1){
			AudioListener.pause = true;
		}
		else{
			AudioListener.pause = false;
		}
	}

	//mute the level sound on pause and bring it back on resume
	public void muteSound(){
		AudioSource levelSound = GetComponent<AudioSource>();
		levelSound.mute = !levelSound.mute;
	}
}
