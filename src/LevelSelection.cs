/*
 * Builds the level selection screen from the child buttons of btnContainer. Start unlocks buttons
 * up to the progress saved for the car chosen on the car screen, gives each button a cycling
 * sprite and a "LEVEL n" label, then shows the first page. LevelNumber is the index of the first
 * button on the current page; the arrows and horizontal swipes move it by 2, and levelBttn shows
 * that pair. levelLoad saves the pressed level and loads a gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelection : MonoBehaviour {
		
	public Image btnContainer;
	public float smooth;
	private int LevelNumber;
    public Sprite[] ExtraTexture;
	public static int LevelCompleted;
    public float minSwipeDistY;
    public float minSwipeDistX;	
    private Vector2 startPos;
	private int carNumber;
	
	// Use this for initialization
	void Start () {
	
		LevelNumber=0; //set level selection to first level
		carNumber = PlayerPrefs.GetInt("car");
		int extraTxt = 0;
		
		// All buttons except the first start locked. The loops below unlock children 0 through the
		// saved value inclusive, so a saved 3 opens four buttons, and a missing key (read as 0)
		// opens only the first. A car other than 1 or 2 unlocks nothing more.
		for (int i=1; i < btnContainer.transform.childCount;i++ ){
			btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable=false;		
		}
		
		if (carNumber == 1) {
			for (int i=0; i <= PlayerPrefs.GetInt("Car1Level") ;i++ ){
				btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable=true;
				
			}
		}
		else if (carNumber == 2) {
			for (int i=0; i <= PlayerPrefs.GetInt("Car2Level") ;i++ ){
				btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable=true;
				
			}
		}
		
		for (int i=0; i < btnContainer.gameObject.transform.childCount;i++ ){
			
			// Cycles through ExtraTexture indices 0 to 4, so button 5 reuses sprite 0;
			// ExtraTexture needs at least five entries.
			btnContainer.gameObject.transform.GetChild(i).GetComponent<Image>().overrideSprite = 	ExtraTexture[extraTxt];
			
			Debug.Log(btnContainer.gameObject.transform.GetChild(i).GetComponent<Image>().sprite.name);
			
			if (extraTxt == 4) {
				extraTxt=0;
				
			}else 
				extraTxt++;
			
			if (i >=10) {
			
			}	
		  // The label sits on each button's first child and is 1-based, so child 0 reads "LEVEL
		  // 1".
		  btnContainer.gameObject.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text="LEVEL "+(i+1);
		}
		
		
		if (PlayerPrefs.GetInt("soundOnOff") == 0 && AudioListener.pause == true){
			AudioListener.pause = false;
		}
		
		levelBttn(0);
	
	}
	
	private void levelBttn(int level=0){
		
		for (int i=0; i < btnContainer.gameObject.transform.childCount;i++ ){
			btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
		
		// Hides every button, then shows children LevelNumber and LevelNumber+1. For example,
		// LevelNumber 4 shows "LEVEL 5" and "LEVEL 6". The container needs at least LevelNumber+2
		// children.
		for (int i=LevelNumber; i <LevelNumber+2;i++ ){
			btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	      if (Input.GetKeyDown(KeyCode.Escape))
        {
      		    }
            if (Input.touchCount > 0)
            {
                // Get movement of the finger since last update
                Touch touch = Input.touches[0];
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        // Only the first touch is tracked, and its start point is kept until it
                        // ends so the whole drag is measured.
                        startPos = touch.position;
                        break;

                    case TouchPhase.Ended:
                        float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
                        if (swipeDistVertical > minSwipeDistY)
                        {
                            float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
                            if (swipeValue > 0)
                            {  //up swipe

                            }
                            else if (swipeValue < 0)
                            {  //down swipe
                              
                            }
                        }

                        //swipe left, right
                        float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
                        // The horizontal and vertical checks run independently, so a diagonal drag
                        // can pass both. A touch ending further right pages back and one ending
                        // further left pages forward, within the same bounds as the arrow buttons.
                        if (swipeDistHorizontal > minSwipeDistX)
                        {
                            float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
                            if (swipeValue > 0)   //left swipe
                            {
                                if (LevelNumber > 0 )
                                {
                                    LevelNumber -= 2;
                                    levelBttn(1);
                                    Debug.Log("left_bttn");
                                }
                            }
                            else if (swipeValue < 0 && LevelNumber< 18 ) //right swipe
                            {
                                    LevelNumber += 2;
                                    levelBttn(2);
                                    Debug.Log("right_bttn");
                            }
                        }
                        break;
                }
            }
        }


        public void levelLoad(BaseEventData eventData)
        {

            if (eventData.selectedObject == null)
            {

                return;

            }
		    // The level number is the part of the selected object's name before the first
		    // underscore, so "12_Btn" gives 12. A name that does not start with a number makes
		    // int.Parse throw.
		    string [] nameParts = eventData.selectedObject.name.Split('_');
			int level = int.Parse(nameParts[0]); //to set the player's current level 
			// UINumber 0 tells the main menu to fade in panel 0 on return.
			PlayerPrefs.SetInt("UINumber",0);
			
			PlayerPrefs.SetInt("CurrentLevel",level);
			Debug.Log(level);
			
			// Levels 1 to 10 load scene Level1, and 11 and up load Level2.
			if (level < 11 )
			 SceneManager.LoadScene("Level1");
			else
			 SceneManager.LoadScene("Level2"); 
			 
		}
		
	
	
	void changeStat(){
	
	}
		
	//Left
    public void left_bttn(){
		
		if (LevelNumber > 0 ){
			LevelNumber -= 2;
			levelBttn(1);
			Debug.Log("left_bttn");
		}	
	}//left_bttn

	//right
	public void right_bttn(){
	
	
		// LevelNumber stays even and within 0 to 18, so pages run from levels 1-2 up to 19-20.
		if (LevelNumber < 18 ){
			LevelNumber += 2;
			levelBttn(2);
			Debug.Log("right_bttn");
		}	
	}

	public void LevelSelection_Back()
    {
		Debug.Log("Load Velect Selection Screen");
		SceneManager.LoadScene("Vehicleselect");

	}	
	public void ResetGame()
    {
		// Rerunning Start returns to the first page and rereads saved progress after a reset.
		Start();
	}
}
