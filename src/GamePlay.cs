/*
 * Runs one level: Start launches Initialize, which reads the chosen car and level from PlayerPrefs
 * and spawns the level props, the player vehicle and the animals listed in TrollyManagement's
 * tables, then enables play after a short delay. Each spawned animal goes into parkingArea and
 * counts toward ParkingAreaLeft; enemyDown lowers that count, pays coins and calls LeveComplete at
 * zero. Damage through collisioneffect and running out of time open panels where 100 saved coins
 * buy life or time, or else lead to levelFailed or Timeup. The static GameStart flag makes only
 * the first of LeveComplete, Timeup or levelFailed take effect, and each of them scores the run
 * into PlayerPrefs. SetActiveItem switches UI groups by index, and lastUi remembers the shown
 * group for Escape handling and panel dismissal.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public enum GameType { Alpha, Beta };
    public GameType gametype;
    /// <summary>
    /// Static, so it persists across scene loads; Start and Initialize set it for each run, and the
    /// ending methods set it false so later ending calls return early.
    /// </summary>
    public static bool GameStart;
    /// <summary>
    /// Animals still to handle; set from parkingArea.Length - 1 in Initialize and counted down by
    /// enemyDown.
    /// </summary>
    public static int ParkingAreaLeft;
    public static GameObject parkingBG;
    public static int levelDone;
    public static bool trollyAttached;
    public Sprite[] StartSprite;
    public GameObject[] UI;
    public GameObject[] Players;
    public GameObject[] tut;
    public GameObject[] levelProps;
    public Canvas MainCanvas;
    public GameObject arrow;
    public GameObject shadow;
    public GameObject Force;
    public GameObject EnemyContainer;
    public GameObject levelPropsPostion;
    public GameObject healthSlider;
    public GameObject coinAnimation;
    [HideInInspector]
    public GameObject PlayerVehicle;
    [HideInInspector]
    public int CarNumber;
    [HideInInspector]
    public int currentlevel;
    [HideInInspector]
    public GameObject lastPostionObject;
    private Image CollisionSprite;
    private Text PText;
    private Text fps;
    private Text parking_txt;
    private Text Coin_txt;
    private Text Distance_Text;
    private bool sceneLoaded;
    [HideInInspector]
    public GameObject[] parkingArea;
    private GameObject player;
    [HideInInspector]
    public int totalParked;
    private int totalParking;
    /// <summary>
    /// Indexed by currentlevel - 1; _RandomNumber rejects any spawn-marker index above the entry
    /// for the current level.
    /// </summary>
    private int[] playerPostion = new int[] { 0, 21, 3, 8, 9, 4, 1, 14, 13, 16, 17, 8, 15, 11, 15, 16, 17, 13, 12, 1 };
    private int newestLevel;
    /// <summary>
    /// Starts at 100 in loadGameAssets and is shown on healthSlider; collisioneffect never lets it
    /// fall below 0.
    /// </summary>
    private int life;
    /// <summary>
    /// Index of the UI group last shown; Update ignores Escape while it is 11 or 12, and
    /// warning_cancel shows it again.
    /// </summary>
    private int lastUi;
    private int totalCoin;
    private int levelscore;
    private int[] tempObj;
    /// <summary>
    /// One slot per spawn marker, filled with 100 in loadCar; _RandomNumber writes accepted marker
    /// indices into it at nextValue.
    /// </summary>
    private int[] newvalue;
    private int randomNumber;
    private int parkingAreaAdded;
    private int nextValue;
    [HideInInspector]
    public Vector3 newPostion;
    [HideInInspector]
    public Vector3 newRotaion;
    private bool newValue;
    private int[] oldValue = new int[0];
    private bool playerPlaced;
    private soundControll soundhandler;
    public GameObject _EnemyPosition;
    public GameObject[] Enemy_;
    private TrollyManagement trollyData;
    public bl_MiniMap miniMap;
    private GameObject carload;
    public GameObject MiniMap;
    public GameObject miniMapButton;
    private AD Ad;
    private int postionNumber;

    // Use this for initialization
    void Start()
    {
        Ad = GetComponent<AD>();
        GameStart = false;
        // Time.timeScale is global and carries over scene loads, so it is put back to 1 for the
        // new run.
        Time.timeScale = 1;
        sceneLoaded = false;
        levelDone = 0;
        StartCoroutine(Initialize());
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        soundhandler = transform.GetComponent<soundControll>();
        soundhandler.sound_();
    }

    // Update is called once per frame
    void Update()
    {
        // Escape toggles pause only after Initialize has finished and while the level is still
        // running.
        if (Input.GetKeyDown(KeyCode.Escape) && sceneLoaded && GameStart)
        {
            // Groups 11 and 12 are the extra-life and extra-time offers, which Escape must not
            // skip past.
            if (lastUi == 11 || lastUi == 12)
            { return; }

            RandomAd.AdLoaded = false;

            // UI[3] is the group Pause shows, so whether it is active decides between pausing and
            // resuming.
            if (!UI[3].activeSelf) { Pause(); }
            else { Time.timeScale = 1; Resume(); }
        }
    }
    //Intializeing the game with resources
    IEnumerator Initialize()
    {
        // TrollyManagement has to be fetched before loadCar and loadGameAssets, since both index
        // its level tables.
        trollyData = GetComponent<TrollyManagement>();
        loadCar();
        // Runs after loadCar because it needs the currentlevel and CarNumber that loadCar reads.
        loadGameAssets();
        // Group 6 alone is shown while the level loads.
        tempObj = new int[] { 6 };
        SetActiveItem(tempObj);
        lastUi = 6;
        arrowDistance(0);
        yield return new WaitForSeconds(0.1f);
        transform.GetComponent<AudioSource>().volume = 0.2f;
        transform.GetComponent<AudioSource>().enabled = true;

        yield return new WaitForSeconds(1);
        int uicheck = PlayerPrefs.GetInt("UIcheck");

        // The first levelPath entry places the player, so only Length - 1 animals fill
        // parkingArea; e.g. a path of 4 gives 3 to handle.
        totalParking = parkingArea.Length - 1;
        ParkingAreaLeft = totalParking;
        GameStart = true;
        updateStatus();
        // On level 1 the tutorial groups appear while UIcheck is at most 5, and each hideTutorial
        // raises it, so the tutorial shows up to six times.
        if (currentlevel == 1 && uicheck <= 5) { tempObj = new int[] { 5, 9, 10, 13 }; SetActiveItem(tempObj); tutorial(); lastUi = 3; }
        else { tempObj = new int[] { 9, 5, 13 }; SetActiveItem(tempObj); lastUi = 9; }

        miniMap.enabled = true;
        parkingArea[0].SetActive(true);
        parkingArea[0].GetComponent<bl_MiniMapItem>().enabled = true;
        // Stops at Length - 1 because loadCar never fills the last parkingArea slot.
        for (int a = 0; a < parkingArea.Length - 1; a++)
        {
            parkingArea[a].GetComponent<bl_MiniMapItem>().enabled = true;
        }
        // Update accepts Escape only from this point on.
        sceneLoaded = true;
		Ad.RequestInterstitial ();
    }
    //update ui status with coins, areas left and life
    public void updateStatus()
    {
        // The coin figure comes from the saved PlayerPrefs total, not from totalCoin, so it
        // includes earlier runs.
        Coin_txt.text = PlayerPrefs.GetInt("Coin") + "";
        parking_txt.text = " " + ParkingAreaLeft;
        healthSlider.GetComponent<Slider>().value = life;
    }
    //tutorial panel status
    public void tutorial()
    {
        if (currentlevel > 1) { return; }
    }
    public void hideTutorial()
    {
        Debug.Log("hideTut");
        PlayerPrefs.SetInt("UIcheck", PlayerPrefs.GetInt("UIcheck") + 1);
        tempObj = new int[] { 9, 5, 13 }; SetActiveItem(tempObj);
        lastUi = 9;
    }

    public void hideMiniMap()
    {
        if (MiniMap.activeSelf) { MiniMap.SetActive(false); miniMapButton.transform.GetChild(0).GetComponent<Text>().text = "+"; }
        else
        {
            MiniMap.SetActive(true);
            miniMapButton.transform.GetChild(0).GetComponent<Text>().text = "-";
            // When the map reopens, the marker of the next animal in order is enabled again; the
            // null check covers the empty last slot, which totalParked reaches once every animal
            // is handled.
            if (parkingArea[totalParked] && parkingArea[totalParked].GetComponent<bl_MiniMapItem>()) { parkingArea[totalParked].GetComponent<bl_MiniMapItem>().enabled = true; }
        }
    }

    //coin collection
    public void coinCollect()
    {
        // totalCoin holds only this run's earnings for the score readout, while the saved Coin
        // total rises by the same 500.
        totalCoin += 500;

        int coin = PlayerPrefs.GetInt("Coin") + 500;
        PlayerPrefs.SetInt("Coin", coin);

        updateStatus();
    }

    public void arrowDistance(int i)
    {
        // The outer index comes from the 1-based CarNumber and the inner index i selects the arrow
        // offset.
        arrow.transform.localPosition = trollyData.arrowDistance[CarNumber - 1][i];
    }
    //function to reset player position in xyz axis
    public void resetPostion()
    {
        // An x of 0 is treated as no stored position, so the player goes back to the first marker
        // on the level's path.
        if (newPostion.x == 0)
        {
            PlayerVehicle.transform.rotation = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][0]).transform.rotation;
            PlayerVehicle.transform.position = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][0]).transform.position;
        }
        else
        {
            PlayerVehicle.transform.eulerAngles = newRotaion;
            PlayerVehicle.transform.position = newPostion;
        }

        // Velocity is cleared so the vehicle does not keep its old motion after being moved.
        PlayerVehicle.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }
    //load character    
    public void loadCar()
    {
        // Only cars 1 to 3 set newestLevel; any other number leaves it at 0, so LeveComplete then
        // raises no saved level.
        CarNumber = PlayerPrefs.GetInt("car");
        if (CarNumber == 1)
        {
            // newestLevel is one past the saved level, e.g. Car1Level 4 makes it 5.
            newestLevel = PlayerPrefs.GetInt("Car1Level") + 1;
        }
        else if (CarNumber == 2)
        {
            newestLevel = PlayerPrefs.GetInt("Car2Level") + 1;
        }
        else if (CarNumber == 3)
        {
            newestLevel = PlayerPrefs.GetInt("Car3Level") + 1;
        }
        Debug.Log(CarNumber + "  levelname");
        currentlevel = PlayerPrefs.GetInt("CurrentLevel");
        // levelToLoad maps the 1-based level to a 1-based layout, hence both -1s; currentlevel
        // must be at least 1.
        Instantiate(levelProps[trollyData.propsPosition[trollyData.levelToLoad[currentlevel - 1] - 1][0]], levelPropsPostion.transform.position, levelPropsPostion.transform.rotation);

        PlayerVehicle = Instantiate(Players[CarNumber - 1], transform.position, transform.rotation) as GameObject;
        // This object is parented under the vehicle so it moves with the player.
        transform.parent = PlayerVehicle.transform;
        PlayerPrefs.SetString("carName", PlayerVehicle.name);
        GameStart = true;
        ParkingTrigger.PlayerCar = PlayerVehicle;
        // Each slot starts at 100 before any pick is recorded, and every spawn marker's renderer
        // is hidden so only the spawned objects are visible.
        newvalue = new int[_EnemyPosition.transform.childCount];
        for (int k = 0; k < _EnemyPosition.transform.childCount; k++)
        {
            newvalue[k] = 100;
            _EnemyPosition.transform.GetChild(k).GetComponent<Renderer>().enabled = false;
        }
        // Sized to the whole path, which is one slot more than the animals it will hold.
        parkingArea = new GameObject[trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1].Length];
        for (int i = 0; i < trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1].Length; i++)
        {
            // On a fresh instance playerPlaced is false only on the first pass, so path entry 0
            // positions the player and every later entry spawns an animal.
            if (playerPlaced == false)
            {
                playerPlaced = true;
                //set player car position   
                PlayerVehicle.transform.rotation = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][i]).transform.rotation;
                PlayerVehicle.transform.position = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][i]).transform.position;
            }
            else
            {
                // The animal type, spawn marker and waypoint set all come from the same layout row
                // at index i.
                GameObject obj = Instantiate(Enemy_[trollyData.levelAnimalType[trollyData.levelToLoad[currentlevel - 1] - 1][i]],
                                         _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][i]).transform.position,
                                         _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][i]).transform.rotation) as GameObject;
                obj.transform.SetParent(EnemyContainer.transform);
                obj.GetComponent<AIAnimal>().waypointsNumber = trollyData.animalwaypoints[trollyData.levelToLoad[currentlevel - 1] - 1][i];
                obj.SetActive(true);
                // Animals are packed from slot 0, so the animal from path entry k + 1 sits at
                // index k.
                parkingArea[parkingAreaAdded] = obj; parkingAreaAdded++;
            }
        }
    }

    private void _RandomNumber()
    {
        // Integer Random.Range excludes the maximum, so any child index can be drawn.
        randomNumber = UnityEngine.Random.Range(0, _EnemyPosition.transform.childCount);
        oldValue = new int[newvalue.Length];
        newValue = true;
        for (int i = 0; i < newvalue.Length; i++)
        {
            oldValue[i] = newvalue[i];
            // A draw is rejected if it is already recorded or above this level's playerPostion
            // cap, and on rejection the method calls itself to draw again.
            if (randomNumber == newvalue[i] || randomNumber > playerPostion[currentlevel - 1])
            {
                newValue = false;
            }
        }

        if (newValue == true)
        {
            // Accepted picks are appended in order at nextValue.
            newvalue[nextValue] = randomNumber;
            nextValue = nextValue + 1;
        }
        else
        {
            _RandomNumber();
        }
    }
    //function which load main UI
    public void loadGameAssets()
    {
        timer.currentLevel = currentlevel;
        float levelTime;
        // Alpha starts the timer at 0; Beta adds the car and layout time, the extra time and 50
        // seconds, e.g. 60 + 10 + 50 = 120.
        if (gametype == GameType.Alpha) { levelTime = 0; }
        else { levelTime = trollyData.levelTimer[CarNumber - 1, trollyData.levelToLoad[currentlevel - 1] - 1] +
                             trollyData.extraTime[CarNumber - 1, trollyData.levelToLoad[currentlevel - 1] - 1] + 50; }
        timer.timeLeft = levelTime;

        life = 100;
        // The text fields have to be found before updateStatus, which writes to them.
        parking_txt = GameObject.Find("parking_txt").GetComponent<Text>();
        Coin_txt = GameObject.Find("coin_txt").GetComponent<Text>();
        updateStatus();
    }
    //function after more life and more time panel ok call to exit UI
    public void warning_cancel()
    {
        Time.timeScale = 1;
        RandomAd.AdLoaded = false;
        // After lastUi 9 the same set Resume shows (9, 5 and 13) comes back; any other value
        // brings back just that group.
        if (lastUi == 9) { tempObj = new int[] { 9, 5, 13 }; SetActiveItem(tempObj); }
        else
        {
            tempObj = new int[] { lastUi }; SetActiveItem(tempObj);
        }
    }
    //function to finish game
    public void Quit_app()
    {
        Time.timeScale = 1;
        // timeScale is reset before leaving because it carries over into the next scene.
        Application.LoadLevel("LevelSelection");
    }
    //Enemy's car destroyed
    public void enemyDown()
    {
        // Each handled animal pays 500 coins, and the last one triggers LeveComplete.
        ParkingAreaLeft -= 1; totalParked++;
        coinCollect();
        if (ParkingAreaLeft == 0) { LeveComplete(); }
    }
    //function to show collision life
    public IEnumerator collisioneffect(float _life)
    {
        // Damage is cut to an int and life is floored at 0; e.g. life 30 hit for 45.7 becomes 0.
        if (life > 0) { life -= (int)_life; }
        if (life < 0) { life = 0; }
        updateStatus();
        // A dead player with at least 100 saved coins gets the extra-life offer (group 11) instead
        // of failing at once.
        if (life <= 0 && PlayerPrefs.GetInt("Coin") >= 100)
        {
            tempObj = new int[] { 11 }; SetActiveItem(tempObj); lastUi = 11;
        }
        else if (life <= 0)
        {
            levelFailed();
        }
        yield return new WaitForSeconds(1.5f);
    }
    //function after level fail and get more life
    public void getMoreLife()
    {
        if (GameStart == false) { return; }
        // Group 1 is the failure screen, so life cannot be bought once the level has failed.
        if (lastUi == 1) { return; }
        Time.timeScale = 0;
        PlayerVehicle.GetComponent<Rigidbody>().drag = 0.05f;
        if (PlayerPrefs.GetInt("Coin") >= 100)
        {
            // 100 saved coins buy 20 life.
            life += 20;
            int coin = PlayerPrefs.GetInt("Coin");
            PlayerPrefs.SetInt("Coin", coin - 100);
            tempObj = new int[] { 9, 5, 13 }; SetActiveItem(tempObj);
            lastUi = 5;
            Time.timeScale = 1;
            updateStatus();
        }
        else { Time.timeScale = 1; levelFailed(); }
    }
    public void cancelMoreLife() { levelFailed(); }
    //function to show more time panel
    public void getMoreTimePanel()
    {
        if (PlayerPrefs.GetInt("Coin") >= 100)
        {
            tempObj = new int[] { 12 }; SetActiveItem(tempObj);
            lastUi = 12;
            // Sets LionControll's forward input to 0 and crossfades to the idle clip before
            // freezing time while the offer is open.
            transform.GetComponent<LionControll>().inputSetting.forwardAxis = 0;
            PlayerVehicle.GetComponent<Animation>().CrossFade("Dino_ideal");
            Time.timeScale = 0;
        }
        else
        {
            Timeup();
        }
    }
    //funciton to get more time
    public void getMoreTime()
    {
        if (GameStart == false) { return; }
        PlayerVehicle.GetComponent<Rigidbody>().drag = 0.05f;
        if (PlayerPrefs.GetInt("Coin") >= 100)
        {
            // 100 saved coins add 20 seconds to the static timer.
            timer.timeLeft += 20;
            int coin = PlayerPrefs.GetInt("Coin");
            PlayerPrefs.SetInt("Coin", coin - 100);
            updateStatus();
            tempObj = new int[] { 9, 5, 13 }; SetActiveItem(tempObj);
            lastUi = 5;
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 1; Timeup();
        }
    }
    public void cancelMoreTime()
    {
        Time.timeScale = 1;
        Timeup();
    }
    //Main UI in game activetion function
    public void SetActiveItem(int[] obj)
    {
        // Every group is switched off first, then only groups whose index appears in obj are
        // switched on; e.g. {9, 5, 13} leaves exactly 5, 9 and 13 active. Null entries are
        // skipped, and indices with no matching group do nothing.
        for (int i = 0; i < UI.Length; i++)
        {
            if (UI[i]) { UI[i].SetActive(false); }
            for (int j = 0; j < obj.Length; j++)
            {
                if (obj[j] == i) { if (UI[i]) { UI[i].SetActive(true); } }
            }
        }
    }
    //delete unused gameobject in the array
    public void DeleteUnusedItem(GameObject[] obj, int carN)
    {
        // Destroys every element except the one at index carN; a carN outside the array destroys
        // them all.
        int count = 0;
        foreach (var item in obj)
        {
            if (count == carN) { count++; continue; }
            Destroy(item);
            count++;
        }
    }
    //func Pause
    public void Pause()
    {
        Ad.ShowInterstitial();
        RandomAd.AdLoaded = false;
        Debug.Log("Pause");
        // A timeScale of 0 stops physics and scaled-time waits until Resume sets it back to 1.
        Time.timeScale = 0;
        tempObj = new int[] { 3 }; SetActiveItem(tempObj);
        lastUi = 3;
        soundhandler.muteSound();
    }
    //func Resume
    public void Resume()
    {
        Time.timeScale = 1;
        tempObj = new int[] { 9, 5, 13 }; SetActiveItem(tempObj);
        lastUi = 9;
        soundhandler.muteSound();
		Ad.RequestInterstitial ();
    }
    //func Next
    public void Next()
    {
        Debug.Log("Next");
        // Saves the next level number and reloads this scene so loadCar reads it.
        PlayerPrefs.SetInt("CurrentLevel", currentlevel + 1);
        Application.LoadLevel(Application.loadedLevelName);
    }
    //func Retry
    public void Retry()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevelName);
        Debug.Log("Retry");
    }
    //func Level
    public void Level()
    {
        Debug.Log("Level");
        Time.timeScale = 1;
        // UINumber is read by Flying_Camera.Start as its currentTarget after the menu loads.
        PlayerPrefs.SetInt("UINumber", 2);
        Application.LoadLevel("MainMenu");
    }
    //func Menu
    public void Menu()
    {
        Debug.Log("Menu");
        Time.timeScale = 1;
        PlayerPrefs.SetInt("UINumber", 0);
        Application.LoadLevel("MainMenu");
    }
    //Level Complite if all enemy vehicle is off the path
    public void LeveComplete()
    {
        // GameStart goes false before anything else, so only the first call gets past these
        // guards.
        if (ParkingAreaLeft != 0) { return; }
        if (GameStart == false) { return; }
        GameStart = false;
        PlayerVehicle.GetComponent<Rigidbody>().drag = 5f;
        // The saved level rises only when the newest unlocked level below 20 is completed; e.g.
        // with Car1Level 4, finishing level 5 saves 5, while replaying level 3 saves nothing.
        if (newestLevel == currentlevel && currentlevel < 20)
        {
            if (CarNumber == 1)
            {
                int level = PlayerPrefs.GetInt("Car1Level");
                PlayerPrefs.SetInt("Car1Level", level + 1);
            }
            else if (CarNumber == 2)
            {
                int level = PlayerPrefs.GetInt("Car2Level");
                PlayerPrefs.SetInt("Car2Level", level + 1);
            }
            else
            {
                // Any car number other than 1 or 2 lands here.
                int level = PlayerPrefs.GetInt("Car3Level");
                PlayerPrefs.SetInt("Car3Level", level + 1);
            }
        }
        if (currentlevel == 20)
        {
            tempObj = new int[] { 2 }; SetActiveItem(tempObj); lastUi = 2;
        }
        else
        {
            // new int[1] holds a single 0, so group 0 is shown.
            tempObj = new int[1]; SetActiveItem(tempObj); lastUi = 0;
        }
        saveScore(1);
		Ad.ShowInterstitial ();
    }

    public IEnumerator checkPostion()
    {
        // Every 5 seconds this moves parkingArea[1] to the next spawn marker until every marker
        // has been visited.
        yield return new WaitForSeconds(5);
        if (postionNumber < _EnemyPosition.transform.childCount)
        {
            parkingArea[1].transform.position = _EnemyPosition.transform.GetChild(postionNumber).transform.position;
            parkingArea[1].transform.rotation = _EnemyPosition.transform.GetChild(postionNumber).transform.rotation;
            postionNumber++;
            StartCoroutine(checkPostion());
        }

    }
    //if time is over
    public void Timeup()
    {
        // Shares the GameStart guard with levelFailed and LeveComplete, so whichever ending comes
        // first wins.
        if (GameStart == false) { return; }
        GameStart = false;
        tempObj = new int[] { 4 }; lastUi = 4; SetActiveItem(tempObj); saveScore(2);
        Ad.ShowInterstitial();
    }
    //end game level fail
    public void levelFailed()
    {
        if (GameStart == false) { return; }
        GameStart = false;
        tempObj = new int[] { 1 }; lastUi = 1; SetActiveItem(tempObj); saveScore(2);
        Ad.ShowInterstitial();
    }
    //save score after level pass or failed
    public void saveScore(int gameState)
    {
        // A win scores 1000 per handled animal plus 10 per life point and 10 per whole second
        // left, e.g. 3 animals, life 80 and 45.6 s give 3000 + 800 + 450 = 4250; a loss counts
        // only the animals, and any other gameState keeps the previous levelscore.
        if (gameState == 1) { levelscore = totalParked * 1000 + life * 10 + (int)timer.timeLeft * 10; }
        else if (gameState == 2) { levelscore = totalParked * 1000; }

        int total = PlayerPrefs.GetInt("TotalScore") + levelscore;
        Text score = GameObject.Find("score_txt").GetComponent<Text>();
        score.text = "Score : " + levelscore;
        PlayerPrefs.SetInt("TotalScore", total);
        // Heavy drag plus isKinematic holds the vehicle still once the level is over.
        PlayerVehicle.GetComponent<Rigidbody>().drag = 5f;
        PlayerVehicle.GetComponent<Rigidbody>().isKinematic = true;

        StartCoroutine(showScore());
    }
    /// <summary>
    /// Shows the score, the time and the coins for a second each, then restarts itself, so the
    /// cycle runs until this object goes away.
    /// </summary>
    public IEnumerator showScore()
    {
        Text score = GameObject.Find("score_txt").GetComponent<Text>();
        score.text = "Score : " + levelscore;
        yield return new WaitForSeconds(1);
        score.text = "Time : " + (int)timer.timeLeft;
        yield return new WaitForSeconds(1);
        score.text = "Coin : " + totalCoin;
        yield return new WaitForSeconds(1);
        StartCoroutine(showScore());
    }

    public void AD1()
    {
        // Opens one store page chosen by RandomAd.AdNumber 0 to 7; any other value opens nothing.
        if (RandomAd.AdNumber == 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.cityhelicoptersimulatorgame");
        }
        else if (RandomAd.AdNumber == 1)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflypilotsimulator&hl=en");
        }
        else if (RandomAd.AdNumber == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflysim");
        }
        else if (RandomAd.AdNumber == 3)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightsimulator&hl=en");
        }
        else if (RandomAd.AdNumber == 4)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.forageharvestersimulator");
        }
        else if (RandomAd.AdNumber == 5)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.hillClimbdirttrucker");
        }
        else if (RandomAd.AdNumber == 6)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.planeparkingsimulator");
        }
        else if (RandomAd.AdNumber == 7)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.trainsimulatordrive");
        }
    }
}
