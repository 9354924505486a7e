/*
 * Builds each scene in code. Register maps a scene name to a builder, Level1 and Level2 to the
 * same one. Each builder makes the objects, sets component fields and wires button listeners. The
 * helpers make one new object per component, so a name that Host's click or show finds is the
 * object that holds that component. Menu panels start hidden and fade through Animator states. The
 * level keeps its templates under an inactive holder and fills GamePlay's arrays by index, so the
 * order within each array matters.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The scenes that the game loads by name, built in code with the objects, components, field values
// and button wiring that a scene file would hold. Art is a blank Sprite or Texture with a name.
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Splash", BuildSplash);
        Engine.RegisterScene("MainMenu", BuildMainMenu);
        Engine.RegisterScene("Vehicleselect", BuildVehicleselect);
        Engine.RegisterScene("LevelSelection", BuildLevelSelection);
        Engine.RegisterScene("Level1", BuildLevel);
        Engine.RegisterScene("Level2", BuildLevel);
    }

    /// <summary>
    /// With worldPositionStays false, the position set afterwards is local to the parent; without a
    /// parent it is the world position.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) { go.transform.SetParent(parent, false); }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Listeners are added in the order given, and the button calls them in that order.
    /// </summary>
    static Button Btn(string name, Transform parent, params UnityAction[] onClick)
    {
        Button button = Add<Button>(name, parent);
        foreach (UnityAction action in onClick) { button.onClick.AddListener(action); }
        return button;
    }

    // A handler that takes BaseEventData is handed the clicked button as the selected object.
    static UnityAction Selected(GameObject button, UnityAction<BaseEventData> handler)
    {
        // Each click makes fresh event data whose selected object is this button, so one handler
        // can tell which button was pressed.
        return () => handler(new BaseEventData { selectedObject = button });
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(sx, sy, sz);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Objects under this inactive holder are inactive in the hierarchy, so Host's click and show
    /// pass them over.
    /// </summary>
    static GameObject Prefabs()
    {
        GameObject holder = Obj("Prefabs");
        holder.SetActive(false);
        return holder;
    }

    // A menu panel: its Animator's FadeIn and FadeOut states stand in for the controller asset.
    static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = Obj(name, parent);
        // Panels start at alpha 0; FadeIn sets the panel's own CanvasGroup to 1 and FadeOut sets
        // it back to 0.
        panel.AddComponent<CanvasGroup>().alpha = 0;
        Animator animator = panel.AddComponent<Animator>();
        Engine.AddState(animator, "FadeIn", a => a.GetComponent<CanvasGroup>().alpha = 1);
        Engine.AddState(animator, "FadeOut", a => a.GetComponent<CanvasGroup>().alpha = 0);
        return panel;
    }

    static GameObject MenuCamera(Vector3 at)
    {
        GameObject camera = Obj("Main Camera", null, at.x, at.y, at.z);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    static void BuildSplash()
    {
        Obj("Splash").AddComponent<Splash>();
        Add<LoadingScreen>("LoadingScreen").loadingTexture = new Texture { name = "loading" };
    }

    static void BuildMainMenu()
    {
        // The camera starts at the Mount_Main position, the mount it is set on; the other two
        // mounts are tilted views further along x.
        Flying_Camera flying = MenuCamera(new Vector3(0, 2, -10)).AddComponent<Flying_Camera>();
        Transform[] mounts = { Obj("Mount_Main", null, 0, 2, -10).transform, Obj("Mount_Cars", null, 20, 3, -8).transform,
            Obj("Mount_Levels", null, 40, 4, -6).transform };
        mounts[1].rotation = Quaternion.Euler(10, 30, 0);
        mounts[2].rotation = Quaternion.Euler(20, 60, 0);
        flying.currentMount = mounts[0];

        Transform canvas = Add<Canvas>("Canvas").transform;
        MainMenuBttn_Click menu = Add<MainMenuBttn_Click>("MenuManager");
        menu.bgSound = Add<AudioSource>("Music");
        // Index order matters here. Play calls setMenuNumber(1) with the car mount, and Drive
        // calls 2 with the level mount. The two Back buttons return to 0 and 1 with their matching
        // mounts.
        menu.UiPanel = new GameObject[] { Panel("MainPanel", canvas), Panel("CarPanel", canvas), Panel("LevelPanel", canvas), Panel("QuitPanel", canvas) };
        Transform main = menu.UiPanel[0].transform;
        Add<Animator>("Title", main).enabled = false;
        menu.score = Label("Score_txt", main);
        // On a click, the menu number and the mount change before buttonHandler receives the Play
        // button.
        Button play = Btn("Play_bttn", main, () => menu.setMenuNumber(1), () => flying.setMount(mounts[1]));
        play.onClick.AddListener(Selected(play.gameObject, menu.buttonHandler));
        menu.soundBttnTexture = new Sprite[] { Art("sound_on"), Art("sound_off") };
        // soudnBttn is the Image on the sound button, not the Button itself; it starts on
        // sound_on, the first of the two sprites.
        menu.soudnBttn = Btn("Sound_bttn", main, menu.soundOnOff).gameObject.AddComponent<Image>();
        menu.soudnBttn.sprite = menu.soundBttnTexture[0];
        Btn("Reset_bttn", main, menu.resetGame);
        Btn("MoreGames_bttn", main, menu.Moregames);

        Button drive, back;
        // CarPanel returns Drive and Back with no listeners, so this scene and Vehicleselect can
        // wire them differently.
        menu.carSelection = CarPanel(menu.UiPanel[1].transform, out drive, out back);
        drive.onClick.AddListener(menu.carSelection.Drive_bttn);
        // The lambda reads menu.levelselection at click time, after the line further down has set
        // it. A method group made here would fail as it is made, since the field is still null.
        drive.onClick.AddListener(() => menu.levelselection.ResetGame());
        drive.onClick.AddListener(Selected(drive.gameObject, menu.buttonHandler));
        drive.onClick.AddListener(() => { menu.setMenuNumber(2); flying.setMount(mounts[2]); });
        back.onClick.AddListener(Selected(back.gameObject, menu.buttonHandler));
        back.onClick.AddListener(() => { menu.setMenuNumber(0); flying.setMount(mounts[0]); });

        // back is reused for the level panel's own Back button.
        menu.levelselection = LevelPanel(menu.UiPanel[2].transform, out back);
        back.onClick.AddListener(Selected(back.gameObject, menu.buttonHandler));
        back.onClick.AddListener(() => { menu.setMenuNumber(1); flying.setMount(mounts[1]); });

        Btn("Cancel_bttn", menu.UiPanel[3].transform, menu.warning_cancel);
        Btn("Quit_bttn", menu.UiPanel[3].transform, menu.Quit_app);

        GameObject animal = Obj("MenuLion", null, 0, 0, 5);
        // The roar clip is the only clip of this Animation, and DelayAnimation gets the lion's own
        // AudioSource.
        animal.AddComponent<Animation>().AddClip(Engine.Clip("roar", 2, false), "roar");
        animal.AddComponent<DelayAnimation>().animalSound = animal.AddComponent<AudioSource>();
    }

    static void BuildVehicleselect()
    {
        // The standalone car screen: the camera stands at the menu's car mount position and the
        // panel is shown at once, with no fade. Drive and Back go to CarSelection's own handlers
        // instead of the menu's.
        MenuCamera(new Vector3(20, 3, -8));
        GameObject panel = Panel("CarPanel", Add<Canvas>("Canvas").transform);
        panel.GetComponent<CanvasGroup>().alpha = 1;
        Button drive, back;
        CarSelection cars = CarPanel(panel.transform, out drive, out back);
        drive.onClick.AddListener(cars.Drive_bttn);
        back.onClick.AddListener(cars.Back_bttn);
    }

    static void BuildLevelSelection()
    {
        MenuCamera(new Vector3(40, 4, -6));
        GameObject panel = Panel("LevelPanel", Add<Canvas>("Canvas").transform);
        panel.GetComponent<CanvasGroup>().alpha = 1;
        Button back;
        LevelSelection levels = LevelPanel(panel.transform, out back);
        back.onClick.AddListener(levels.LevelSelection_Back);
    }

    static CarSelection CarPanel(Transform panel, out Button drive, out Button back)
    {
        CarSelection cars = Add<CarSelection>("CarManager", panel);
        // The lion model comes first and the dino second, the same order as the performance
        // sprites; each has a Renderer, so show lists it.
        cars.player = new GameObject[] { Obj("Lion_model", panel).AddComponent<Renderer>().gameObject, Obj("Dino_model", panel).AddComponent<Renderer>().gameObject };
        cars.TotalCoin = Label("TotalCoin_txt", panel);
        cars.lockIcon = new Image[] { Add<Image>("LockIcon", panel) };
        cars.lockIcon[0].sprite = Art("lock");
        cars.performanceSprite = new Sprite[] { Art("performance_lion"), Art("performance_dino") };
        cars.performanceImage = Add<Image>("Performance", panel);
        // The four spec bars start with width 0 and height 10; Host's show prints a bar's width
        // only once it is not zero.
        cars.specs = new Image[4];
        string[] specNames = { "Speed", "Torque", "Acceleration", "Braking" };
        for (int i = 0; i < 4; i++)
        {
            cars.specs[i] = Add<Image>(specNames[i] + "_bar", panel);
            cars.specs[i].rectTransform.sizeDelta = new Vector2(0, 10);
        }
        // The car buttons pass one-based numbers, 1 and 2, while the arrays above are zero-based.
        cars.carButton = new Button[] { Btn("Car1_bttn", panel, () => cars.busselection(1)), Btn("Car2_bttn", panel, () => cars.busselection(2)) };
        Btn("CarLeft_bttn", panel, cars.left_bttn);
        Btn("CarRight_bttn", panel, cars.right_bttn);
        cars.buy = Btn("Buy_bttn", panel, cars.Buy_bttn);
        // CostText and BuyText hold the text objects; the boxes are their parents.
        cars.CostText = new GameObject[] { Label("Cost_txt", Obj("CostBox", panel).transform).gameObject };
        cars.BuyText = new GameObject[] { Label("Buy_txt", Obj("BuyBox", panel).transform, "BUY").gameObject };
        cars.storePanel = Obj("StorePanel", panel);
        Label("Store_txt", cars.storePanel.transform, "Get more coins");
        drive = Btn("Drive_bttn", panel);
        back = Btn("Back_bttn", panel);
        return cars;
    }

    static LevelSelection LevelPanel(Transform panel, out Button back)
    {
        LevelSelection levels = Add<LevelSelection>("LevelManager", panel);
        levels.btnContainer = Add<Image>("btnContainer", panel);
        // Twenty buttons named 1_level to 20_level sit under btnContainer, each with its own Label
        // child; a click hands that button to levelLoad.
        for (int i = 1; i <= 20; i++)
        {
            GameObject button = Obj(i + "_level", levels.btnContainer.transform);
            button.AddComponent<Image>().sprite = Art("level_button");
            button.AddComponent<Button>().onClick.AddListener(Selected(button, levels.levelLoad));
            Label("Label", button.transform);
        }
        levels.ExtraTexture = new Sprite[] { Art("level_green"), Art("level_blue"), Art("level_red"), Art("level_gold"), Art("level_purple") };
        levels.minSwipeDistX = 50;
        levels.minSwipeDistY = 50;
        Btn("LevelLeft_bttn", panel, levels.left_bttn);
        Btn("LevelRight_bttn", panel, levels.right_bttn);
        back = Btn("LevelBack_bttn", panel);
        return levels;
    }

    static void BuildLevel()
    {
        Transform prefabs = Prefabs().transform;
        GameObject arrow = Obj("Arrow", null, 0, 1.7f, -0.6f);
        arrow.AddComponent<Renderer>();
        Float_Animation bob = arrow.AddComponent<Float_Animation>();
        bob.speed = 2;
        bob.tyOffset = 0.2f;

        // GamePlay and the controllers share this one object. LionControll finds GamePlay with
        // GetComponent on its own object, so splitting them breaks that lookup.
        GameObject root = Obj("GamePlay");
        GamePlay game = root.AddComponent<GamePlay>();
        root.AddComponent<TrollyManagement>();
        root.AddComponent<AD>();
        root.AddComponent<soundControll>();
        root.AddComponent<LionControll>();
        root.AddComponent<AudioSource>().enabled = false;
        Box(root, 1, 2, 1, false);
        game.gametype = GamePlay.GameType.Beta;
        game.arrow = arrow;
        game.EnemyContainer = Obj("Enemies");
        game.levelPropsPostion = Obj("PropsPosition", null, 0, 0, -15);

        // Lion comes first and Dino second. Their attack clip names differ: LionControll plays
        // dino_attack when the player's Animation has that clip, and Lion_Attack otherwise.
        game.Players = new GameObject[] { PlayerPrefab("Lion", "Lion_Attack", prefabs), PlayerPrefab("Dino", "dino_attack", prefabs) };
        game.levelProps = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            game.levelProps[i] = Obj("Prop_" + (i + 1), prefabs);
            Box(game.levelProps[i], 4, 4, 4, false);
            game.levelProps[i].AddComponent<Renderer>();
        }
        game._EnemyPosition = Obj("Positions");
        // There are 86 enemy positions on a grid ten wide, with 15 units between them; Pos_37, for
        // example, sits at x 105, z 45. Each new object becomes the last child, so GetChild(i) is
        // the one just made, and each is turned 90 degrees about y.
        for (int i = 0; i < 86; i++)
        {
            Obj("Pos_" + i, game._EnemyPosition.transform, 15 * (i % 10), 0, 15 * (i / 10)).AddComponent<Renderer>();
            game._EnemyPosition.transform.GetChild(i).rotation = Quaternion.Euler(0, 90, 0);
        }
        game.Enemy_ = new GameObject[] {
            AnimalPrefab("Cow", "cow", AIAnimal.AnimalType.attack, prefabs), AnimalPrefab("Deer", "deer", AIAnimal.AnimalType.Fleet, prefabs),
            AnimalPrefab("Fawn", "deer", AIAnimal.AnimalType.Fleet, prefabs), AnimalPrefab("Bull", "cow", AIAnimal.AnimalType.attack, prefabs),
            AnimalPrefab("Stag", "deer", AIAnimal.AnimalType.Fleet, prefabs) };
        // Four paths tagged wayPoint, three points each, shifted by the path number: Path_2's
        // Point_1 lands at x 50, z 40.
        for (int n = 1; n <= 4; n++)
        {
            GameObject path = Obj("Path_" + n);
            path.tag = "wayPoint";
            for (int k = 0; k < 3; k++) { Obj("Point_" + k, path.transform, 40 * k + 5 * n, 0, 30 * n - 20); }
        }
        ParkingBay();

        Transform canvas = Add<Canvas>("Canvas").transform;
        // The UI slots are: 0 level complete, 1 failed, 2 game complete, 3 pause, 4 time up, 5
        // HUD, 6 loading, 9 controls, 10 tutorial, 11 more life, 12 more time and 13 minimap.
        // Slots 7 and 8 stay null. The null entry in results keeps slot 3 free for the pause
        // panel, and only slot 0 gets a Next button.
        game.UI = new GameObject[14];
        string[] results = { "LevelComplete", "LevelFailed", "GameComplete", null, "TimeUp" };
        for (int i = 0; i < 5; i++)
        {
            if (results[i] != null) { game.UI[i] = ResultPanel(results[i], canvas, game, i == 0); }
        }
        GameObject pause = game.UI[3] = Obj("Pause", canvas);
        Btn("Resume_bttn", pause.transform, game.Resume);
        Btn("Retry_bttn", pause.transform, game.Retry);
        Btn("Menu_bttn", pause.transform, game.Menu);
        Btn("Quit_bttn", pause.transform, game.Quit_app);
        GameObject promo = Btn("PromoAd", pause.transform, game.AD1).gameObject;
        promo.AddComponent<Image>().sprite = Art("promo_0");
        // RandomAd gets eight promo sprites, and the Image starts on the first of them.
        Sprite[] promos = promo.AddComponent<RandomAd>().AdList = new Sprite[8];
        for (int i = 0; i < 8; i++) { promos[i] = Art("promo_" + i); }

        Transform hud = (game.UI[5] = Obj("HUD", canvas)).transform;
        Label("coin_txt", hud);
        Label("parking_txt", hud);
        // timer reads the Text on its own object, so it has to sit on this label.
        Label("time_txt", hud).gameObject.AddComponent<timer>();
        game.healthSlider = Add<Slider>("health_slider", hud).gameObject;
        Btn("Pause_bttn", hud, game.Pause);
        Btn("ResetPosition_bttn", hud, game.resetPostion);
        Btn("Coin_bttn", hud, game.coinCollect);
        game.UI[6] = Obj("Loading", canvas);
        Label("Loading_txt", game.UI[6].transform, "Loading...");
        game.UI[9] = Obj("Controls", canvas);
        game.UI[10] = Obj("Tutorial", canvas);
        Label("Tutorial_txt", game.UI[10].transform, "Steer with the arrows, strike with Fire1 and Fire2");
        Btn("Tutorial_bttn", game.UI[10].transform, game.hideTutorial);
        game.UI[11] = Offer("MoreLife", canvas, game.getMoreLife, game.cancelMoreLife, game.warning_cancel);
        game.UI[12] = Offer("MoreTime", canvas, game.getMoreTime, game.cancelMoreTime, game.warning_cancel);
        Transform map = (game.UI[13] = Obj("MiniMapPanel", canvas)).transform;
        game.MiniMap = Obj("MiniMap", map);
        game.miniMap = game.MiniMap.AddComponent<bl_MiniMap>();
        // The minimap component starts disabled, so show lists no minimap until something enables
        // it.
        game.miniMap.enabled = false;
        game.miniMapButton = Btn("MiniMap_bttn", map, game.hideMiniMap).gameObject;
        Label("MiniMap_txt", game.miniMapButton.transform, "-");
        // Every set slot except the HUD is deactivated, so the level opens with only the HUD
        // showing; the null slots are skipped.
        for (int i = 0; i < 14; i++)
        {
            if (game.UI[i] != null && i != 5) { game.UI[i].SetActive(false); }
        }
        Button hint = Btn("Hint_bttn", canvas);
        hint.onClick.AddListener(hint.gameObject.AddComponent<delete>().deleteMe);
    }

    /// <summary>
    /// A player template, tagged Player. It has the Rigidbody whose velocity LionControll sets and
    /// the Animation that LionControll finds with GetComponentInChildren, which also checks the
    /// object itself. Its camera child is tagged MainCamera and follows the player.
    /// </summary>
    static GameObject PlayerPrefab(string name, string attackClip, Transform prefabs)
    {
        GameObject player = Obj(name, prefabs);
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        Box(player, 4, 2, 4, true);
        Animation animation = player.AddComponent<Animation>();
        animation.AddClip(Engine.Clip("Dino_ideal", 1, true), "Dino_ideal");
        animation.AddClip(Engine.Clip(attackClip, 1, false), attackClip);
        player.AddComponent<Lion>();
        GameObject camera = Obj("PlayerCamera", player.transform, 0, 5, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollowCSharp>().target = player.transform;
        return player;
    }

    /// <summary>
    /// An animal template. The outer object carries the AI, navigation, clips, sound and a 20 by 20
    /// trigger box. The tagged Body child carries the health, a capsule collider, a health bar
    /// canvas 2.5 units up and three blood emitters.
    /// </summary>
    static GameObject AnimalPrefab(string name, string bodyTag, AIAnimal.AnimalType type, Transform prefabs)
    {
        GameObject animal = Obj(name, prefabs);
        AIAnimal ai = animal.AddComponent<AIAnimal>();
        ai.type = type;
        ai.walkSpeed = 2;
        ai.runSpeed = 6;
        animal.AddComponent<NavMeshAgent>();
        Animation animation = animal.AddComponent<Animation>();
        foreach (string clip in new[] { "idle", "walk", "run" }) { animation.AddClip(Engine.Clip(clip, 1, true), clip); }
        animation.AddClip(Engine.Clip("die", 1.5f, false), "die");
        animal.AddComponent<bl_MiniMapItem>().enabled = false;
        Box(animal, 20, 4, 20, true);
        animal.AddComponent<AnimalSound>();

        GameObject body = Obj("Body", animal.transform);
        body.tag = bodyTag;
        EnemyHealthSystem health = body.AddComponent<EnemyHealthSystem>();
        // Both current and maximum health start at 100.
        health.maxHealth = health.currentHealth = 100;
        health.healthDicreaseRate = 10;
        body.AddComponent<CapsuleCollider>().size = new Vector3(1, 2, 1);
        GameObject bar = Obj("HealthCanvas", body.transform, 0, 2.5f, 0);
        health.canvas = bar.AddComponent<Canvas>();
        bar.AddComponent<CameraFacingBillboard>();
        health.healthBar = Add<Image>("HealthBar", bar.transform);
        health.bloodSplash = Add<ParticleEmitter>("Blood", body.transform);
        health.bloodSplash1 = Add<ParticleEmitter>("Blood1", body.transform);
        health.bloodSplash2 = Add<ParticleEmitter>("Blood2", body.transform);
        return animal;
    }

    // One parking bay facing +x: its inner trigger, the four edges and the front trigger inside it.
    static void ParkingBay()
    {
        // The bay sits at x -40. The inner trigger is 10 long and 6 wide, with its edges at x ±5
        // and z ±3. Top and Buttom sit at x ±5.5 and Left and Right at z ±3.5, each just outside
        // those edges. The front trigger at x 4 is only 0.5 thick and lies inside the inner
        // trigger near its +x edge, with no component of its own.
        GameObject bay = Obj("ParkingBay", null, -40, 0, 0);
        Obj("bg", bay.transform).AddComponent<Renderer>();
        Box(Obj("ParkingTrigger", bay.transform), 10, 4, 6, true).gameObject.AddComponent<ParkingTrigger>();
        Box(Obj("Top", bay.transform, 5.5f, 0, 0), 1, 4, 6, true).gameObject.AddComponent<Parking_Top>();
        Box(Obj("Buttom", bay.transform, -5.5f, 0, 0), 1, 4, 6, true).gameObject.AddComponent<Parking_Buttom>();
        Box(Obj("Left", bay.transform, 0, 0, 3.5f), 10, 4, 1, true).gameObject.AddComponent<Parking_Left>();
        Box(Obj("Right", bay.transform, 0, 0, -3.5f), 10, 4, 1, true).gameObject.AddComponent<Parking_Right>();
        Box(Obj("ParkedoutTopTrigger", bay.transform, 4, 0, 0), 0.5f, 4, 5, true);
    }

    // A result panel: title, score text and four buttons that LevelStatAnim slides in.
    static GameObject ResultPanel(string name, Transform canvas, GamePlay game, bool complete)
    {
        // The title sprite is the panel name in lower case, so LevelComplete uses levelcomplete.
        GameObject panel = Obj(name, canvas);
        Add<Image>("Title", panel.transform).sprite = Art(name.ToLower());
        // This sets the world position, not the local one.
        Label("score_txt", panel.transform, "Score : 0").transform.position = new Vector3(0, 200, 0);
        Transform buttons = Obj("Buttons", panel.transform).transform;
        // Either way the panel ends with four buttons: Next, Retry, Level and Menu when complete,
        // otherwise Retry, Level, Menu and Quit. So GetChild(0) to GetChild(3) below always exist,
        // placed at x 100, 220, 340 and 460.
        if (complete) { Btn("Next_bttn", buttons, game.Next); }
        Btn("Retry_bttn", buttons, game.Retry);
        Btn("Level_bttn", buttons, game.Level);
        Btn("Menu_bttn", buttons, game.Menu);
        if (!complete) { Btn("Quit_bttn", buttons, game.Quit_app); }
        for (int i = 0; i < 4; i++) { buttons.GetChild(i).localPosition = new Vector3(100 + 120 * i, -100, 0); }
        panel.AddComponent<LevelStatAnim>().buttonPanel = buttons.gameObject;
        return panel;
    }

    // The more-life and more-time panels: take the offer for coins, cancel it, or Ok (warning_cancel),
    // which shows the last UI again, this same panel, and lets time run again.
    static GameObject Offer(string name, Transform canvas, UnityAction take, UnityAction cancel, UnityAction close)
    {
        GameObject panel = Obj(name, canvas);
        Label(name + "_txt", panel.transform, "100 coins");
        Btn(name + "_bttn", panel.transform, take);
        Btn("Cancel" + name + "_bttn", panel.transform, cancel);
        Btn("Ok_bttn", panel.transform, close);
        return panel;
    }
}
