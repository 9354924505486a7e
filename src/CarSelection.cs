/*
 * Runs the car selection screen from the coin balance and unlock flags kept in PlayerPrefs. Every
 * selection path (arrows, busselection, Buy_bttn, Start) ends in checkLockIcon, which rereads the
 * flags through saveGameData and rebuilds the shown model, lock, cost and buy controls. Update
 * eases four spec bars toward the current car's widths every frame. The static, 1-based carNumber
 * is shared by all of these, and Drive_bttn saves it under "car" for LevelSelection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {
		
	public GameObject _Camera;
	public GameObject[] player;
	public float smooth;
	public static string player_car;
	public static int carNumber;
	public Text TotalCoin, insufficient;
	public Image[] lockIcon;
	public Sprite[] performanceSprite;
	public Image performanceImage;
	public Button buy;
	public GameObject[] CostText;
	public GameObject[] BuyText;
	
	
	private Vector3 newPosition;
	private Button carButton1;
	private Button carButton2;
	private Button carButton3;
	/// <summary>
	/// Unlock flags indexed by carNumber. saveGameData overwrites entries 1 to 3 from PlayerPrefs,
	/// where a missing key reads as 0, so a car counts as locked until its key holds 1.
	/// </summary>
	private int[] iconOnOff = { 0, 1, 1, 1};
	/// <summary>
	/// Prices indexed by carNumber: car 1 costs 0, car 2 costs 10000 and car 3 costs 40000.
	/// </summary>
	private int[] price = {0,0,10000,40000};
	private int totalCoins;
	
	/// <summary>
	/// Target sizeDelta.x values, one row per car (row carNumber-1); column k drives specs[k].
	/// </summary>
	public int[,] specsSize = { {-50,-60,-80,-60}, {-40,-50,-70,-30}, {-35,-30,-50,-10} };
	public Sprite[] car;
	public Image car_ ;
	public GameObject storePanel;
	public Image[] specs;
	public Button[] carButton;

	void Awake()
    {
    }

	// Use this for initialization
	void Start () {
		
        totalCoins = PlayerPrefs.GetInt("Coin");
		saveGameData();
		
		TotalCoin.text = totalCoins +"";

	    carButton1 = carButton[0];
        carButton2 = carButton[1];
        
		
		// Start resets the static selection to car 1, so entering the scene or calling ResetGame
		// shows the first car.
		carNumber=1;

		checkLockIcon(); //to check which car is locked
		
		// Unpauses audio only when the saved setting is on (0) and audio is paused; a saved 1 is
		// not applied here.
		if (PlayerPrefs.GetInt("soundOnOff") == 0 && AudioListener.pause == true)
        {
			AudioListener.pause = false;
		}
    }

	// Update is called once per frame
	void Update () {
	changeStat();
	
	      if (Input.GetKeyDown(KeyCode.Escape)){
      }
	}
	
	void saveGameData()
    {
         
		iconOnOff[1] = PlayerPrefs.GetInt("car1");
		iconOnOff[2] = PlayerPrefs.GetInt("car2");
		iconOnOff[3] = PlayerPrefs.GetInt("car3");
       

    }
	
	void changeStat()
    {
	// Lerp with t = deltaTime moves each bar a fraction of its remaining gap per frame. For
	// example, a width of -50 heading to -40 at deltaTime 0.02 becomes -49.8. carNumber must be 1
	// to 3 or the row lookup throws.
	float _speedValue =  Mathf.Lerp(specs[0].rectTransform.sizeDelta.x, specsSize[carNumber-1,0], 1 * Time.deltaTime);
	float _tourqueValue =  Mathf.Lerp(specs[1].rectTransform.sizeDelta.x, specsSize[carNumber-1,1], 1 * Time.deltaTime);
	float _accelerationValue =  Mathf.Lerp(specs[2].rectTransform.sizeDelta.x, specsSize[carNumber-1,2], 1 * Time.deltaTime);
	float _brakingValue =  Mathf.Lerp(specs[3].rectTransform.sizeDelta.x, specsSize[carNumber-1,3], 1 * Time.deltaTime);
	specs[0].rectTransform.sizeDelta = new Vector2(_speedValue, specs[0].rectTransform.sizeDelta.y);
	specs[1].rectTransform.sizeDelta = new Vector2(_tourqueValue, specs[1].rectTransform.sizeDelta.y);
	specs[2].rectTransform.sizeDelta = new Vector2(_accelerationValue, specs[2].rectTransform.sizeDelta.y);
	specs[3].rectTransform.sizeDelta = new Vector2(_brakingValue, specs[3].rectTransform.sizeDelta.y);
	}
	
    public void left_bttn(){
		
		if (carNumber > 1 ){
			carNumber -= 1;
			checkLockIcon();
		}	
	}//left_bttn


	public void right_bttn(){
	
	
		// The right arrow stops at car 2, so the arrows move only between cars 1 and 2; car 3 is
		// reached only through busselection.
		if (carNumber < 2 ){
			carNumber +=1;
			checkLockIcon();
		}	
	}
	
	public void store(){
		
	}
	
	public  void busselection(int busNumber)
    {
		carNumber = busNumber;
		checkLockIcon();
    
    }
	
	public void Drive_bttn()
    {
	
	
	// Only an unlocked car 1 or 2 is saved; otherwise the previously saved car stays selected.
	if ( carNumber == 1 && iconOnOff[carNumber] == 1 )
    {
		PlayerPrefs.SetInt("car",1);
	
	}
	
	
	if ( carNumber ==2 && iconOnOff[carNumber] == 1 ){
		PlayerPrefs.SetInt("car",2);
	}
		
	}//Drive_bttn

    public void Buy_bttn()
    {

        // On success the balance and unlock flag are written before checkLockIcon rereads the
        // flags, so the buy and cost controls hide at once. With too few coins the store panel
        // opens instead.
        if (totalCoins >= price[carNumber])
        {

            int finalMoney = (totalCoins - price[carNumber]);

            PlayerPrefs.SetInt("Coin", finalMoney);
            totalCoins = finalMoney;

            if (carNumber == 1)
            {
                PlayerPrefs.SetInt("car1", 1);
            }
            if (carNumber == 2)
            {
                PlayerPrefs.SetInt("car2", 1);
            }
            
            if (carNumber == 3)
            {
                PlayerPrefs.SetInt("car3", 1);
            }

            checkLockIcon();

            TotalCoin.text = finalMoney + "";
        }
        else
            storePanel.SetActive(true);
    }

    public void Select_bttn(){
		Debug.Log("Select_bttn");

	}

	public void Back_bttn(){
		SceneManager.LoadScene("MainMenu");
	}
		
	public void checkLockIcon(){
	if (carNumber == 1)
    {
		player[0].SetActive(true);
		player[1].SetActive(false);
	}
	else 
    {//for car 2
		player[0].SetActive(false);
		player[1].SetActive(true);
	}
    performanceImage.overrideSprite = performanceSprite[carNumber-1];

    if (carNumber == 1)
    {
        carButton1.interactable = false;
    }
    else
    {
        carButton1.interactable = true;
    }

    if (carNumber == 2)
    {
        carButton2.interactable = false;
    }
    else
    {
        carButton2.interactable = true;
    }
       
	storePanel.SetActive(false);
		saveGameData();
		
       // Unlocked hides the lock icon and the parents of the buy and cost labels and disables buy;
       // locked shows them and writes the price.
       if (iconOnOff[carNumber] == 1) {
           lockIcon[0].enabled = false;
            buy.interactable = false;
            BuyText[0].transform.parent.transform.gameObject.SetActive(false);
            CostText[0].transform.parent.transform.gameObject.SetActive(false);
       } else
       {
            CostText[0].transform.parent.transform.gameObject.SetActive(true);
            CostText[0].GetComponent<Text>().text = price[carNumber] + "";
            lockIcon[0].enabled = true;
            buy.interactable = true;
            BuyText[0].transform.parent.transform.gameObject.SetActive(true);
        }
	
	}

    public void storeBttn()
    {

    }
	public void ResetGame()
    {
		// Rerunning Start rereads coins and unlocks; MainMenuBttn_Click.resetGame calls this after
		// clearing PlayerPrefs.
		Start();
	}

}
