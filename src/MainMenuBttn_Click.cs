/*
 * Drives the main menu. Start writes first-launch defaults, restores volume, mute state and score,
 * then fades in the panel whose index is saved under UINumber. Panels switch through Animator
 * CrossFade to "FadeIn" or "FadeOut". buttonHandler chooses transitions through PlayAnimation, and
 * Escape toggles UiPanel[3] over the saved panel. UINumber is the shared state: setMenuNumber,
 * LevelSelection and LoadingScreen write it, and Start, Update and warning_cancel read it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Collections;
using UnityEngine.EventSystems;

public class MainMenuBttn_Click : MonoBehaviour {
 	
	
	public const float DefaultVolumeLevel = 0.5f;
	public static int TotalScore;
	public Sprite[] soundBttnTexture;
	public Image soudnBttn;
	public CarSelection carSelection;
	public LevelSelection levelselection;
	public AudioSource bgSound;
	public Text score;
    public Flying_Camera flyingCamera;
	public GameObject[] UiPanel;
	private int currentTarget;
	
	void Awake(){
		
	}

    // Use this for initialization
    void Start()
    {

        // Only logs the aspect class: 16:9 is about 1.78 and 4:3 about 1.33, on either side of
        // 1.4.
        if (Camera.main.aspect >= 1.4)
            Debug.Log("16:9");
        else
            Debug.Log("4:3");

        string _isLoginOnce = PlayerPrefs.GetString("_isLoginOnce");

		// A missing key reads as an empty string, so both first launch and a run after resetGame
		// write the defaults: car 1 owned and selected, sound on, music at 0.5.
		if (_isLoginOnce != "True" ){
			
			PlayerPrefs.SetString("_isLoginOnce","True");
			PlayerPrefs.SetFloat("SFXVolumeLevel", 1f);
			PlayerPrefs.SetFloat("VolumeLevel", DefaultVolumeLevel);
			PlayerPrefs.SetInt("Controller",0);
			PlayerPrefs.SetInt("car1",1);
			PlayerPrefs.SetInt("car",1);
			PlayerPrefs.SetString("AD", "True");
			PlayerPrefs.SetInt("soundOnOff",0);
		}
		 
		 if (_isLoginOnce == "True" ){
		      print(" isLoginOnce "+_isLoginOnce);
		 }
		 
		
        Debug.Log (PlayerPrefs.GetFloat ("VolumeLevel"));

		bgSound.volume = PlayerPrefs.GetFloat ("VolumeLevel");	
        bgSound.enabled = true;
		TotalScore = PlayerPrefs.GetInt("TotalScore");
		score.text="Score : "+TotalScore;
		
		// A saved 0 unpauses and a saved 1 pauses. The button sprite then follows the actual pause
		// state, with index 1 meaning muted.
		if (PlayerPrefs.GetInt("soundOnOff") == 0 && AudioListener.pause == true){
			AudioListener.pause = false;
		}
		else if (PlayerPrefs.GetInt("soundOnOff") == 1){
			AudioListener.pause = true;
		}
	
		
		if (AudioListener.pause)
        {
			soudnBttn.overrideSprite = 	soundBttnTexture[1];
		}else{
			soudnBttn.overrideSprite = 	soundBttnTexture[0];
		}
			// UINumber must be a valid UiPanel index; a missing key gives 0.
			currentTarget = PlayerPrefs.GetInt("UINumber");
			Debug.Log("currentTarget : "+currentTarget);
			UiPanel[currentTarget].GetComponent<Animator>().CrossFade("FadeIn", 0);
		
		if (currentTarget == 0 ){
			UiPanel[0].transform.GetChild(0).GetComponent<Animator>().enabled= true;
		}
		else if (currentTarget == 1 || currentTarget == 2){
			
		
		}
        	
	}//void Start
	
	public void resetGame(){
		// Clearing first lets Start rewrite the defaults, so the car and level screens then reread
		// car 1 as owned and no level progress.
		PlayerPrefs.DeleteAll();
		Start();
		carSelection.ResetGame();
		levelselection.ResetGame();
		
	}
	
	public void warning_cancel(){
	    UiPanel[PlayerPrefs.GetInt("UINumber")].GetComponent<Animator>().CrossFade("FadeIn", 0f);
        UiPanel[3].GetComponent<Animator>().CrossFade("FadeOut", 0);
	}
	
	public void clickSound(){
	
	}

	public void Quit_app(){
		Application.Quit();

	}

	/// <summary>
	/// The text before the first underscore picks the transition: "Play" gives 1, "Back" 2, "Drive"
	/// 3 and any other name 4. For example, "Back_Btn" plays 2.
	/// </summary>
	public void buttonHandler(BaseEventData eventData)
	{

		if (eventData.selectedObject == null)
		{
			
			return;
			
		}
		string [] nameParts = eventData.selectedObject.name.Split('_');
		Debug.Log(nameParts[0]);
		if (nameParts[0]=="Play")
		{
			PlayAnimation(1);

		}	
		else if (nameParts[0]=="Back")
		{
			PlayAnimation(2);		
		}
			else if (nameParts[0]=="Drive")
		{
			PlayAnimation(3);		
		}
		else
		{
			PlayAnimation(4);		
		}


	}
	
	/// <summary>
	/// 1 moves panel 0 to 1, 2 moves panel 1 to 0, 3 moves panel 1 to 2, and 4 moves panel 2 to 1.
	/// 0 fades panel 0 in and enables its first child's Animator. Other numbers do nothing.
	/// </summary>
	void PlayAnimation(int animNum=0)
    {
		if (animNum == 0 )
        {
            UiPanel[0].transform.GetChild(0).GetComponent<Animator>().enabled = true;
            UiPanel[0].GetComponent<Animator>().CrossFade("FadeIn", 0);
        }
        else if (animNum == 1 )
        {
            UiPanel[0].GetComponent<Animator>().CrossFade("FadeOut", 0f);
            UiPanel[1].GetComponent<Animator>().CrossFade("FadeIn", 0);
        }
        else if (animNum == 2)
        {
            UiPanel[0].GetComponent<Animator>().CrossFade("FadeIn", 0);
            UiPanel[1].GetComponent<Animator>().CrossFade("FadeOut", 0);
        }
        else if (animNum == 3 )
        {
            UiPanel[2].GetComponent<Animator>().CrossFade("FadeIn", 0);
            UiPanel[1].GetComponent<Animator>().CrossFade("FadeOut", 0);
        }else if (animNum == 4 )
        {
            UiPanel[1].GetComponent<Animator>().CrossFade("FadeIn", 0);
            UiPanel[2].GetComponent<Animator>().CrossFade("FadeOut", 0);
        }
    
	}
	
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log ( PlayerPrefs.GetInt("UINumber") );

            // Panel 3 counts as open while its CanvasGroup alpha is above 0, including mid-fade.
            // Escape then closes it and restores the saved panel; otherwise it hides the saved
            // panel and opens panel 3.
            if (UiPanel[3].GetComponent<CanvasGroup>().alpha > 0)
            {
                UiPanel[PlayerPrefs.GetInt("UINumber")].GetComponent<Animator>().CrossFade("FadeIn", 0f);
                UiPanel[3].GetComponent<Animator>().CrossFade("FadeOut", 0);
            }
            else
            {
                UiPanel[PlayerPrefs.GetInt("UINumber")].GetComponent<Animator>().CrossFade("FadeOut", 0f);
               UiPanel[3].GetComponent<Animator>().CrossFade("FadeIn", 0);   
            }
        }
	       
	}//Update

    public void soundOnOff()
    {
		// Toggles the global pause and saves it (1 muted, 0 on) so that Start restores it.
		AudioListener.pause = !AudioListener.pause;
		
		if (AudioListener.pause) {
		soudnBttn.overrideSprite = 	soundBttnTexture[1];
		PlayerPrefs.SetInt("soundOnOff",1);	
		}
		else{
			soudnBttn.overrideSprite = 	soundBttnTexture[0];
			PlayerPrefs.SetInt("soundOnOff",0);	
		}
		
	
		
	}
	
	public void play() {
	}//play

	public void Moregames()
    {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
		
	}//Moregames

	IEnumerator setActive(){
		yield return new WaitForSeconds(1f);
		
	}//setActive
	
	public void setMenuNumber(int i = 0){
		// Saves the panel index that Start, Escape and warning_cancel fade back to.
		PlayerPrefs.SetInt("UINumber",i); 
		
	}
}
