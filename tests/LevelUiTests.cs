/*
 * Drives the level scenes by script: each test builds a Game in a using block, loads a level with
 * Level(n), and feeds clicks, keys, axes and waits through Run. It then checks the text Run
 * returns against Unity state such as Time.timeScale, PlayerPrefs keys, the static timer, object
 * positions and the UI entries reported by LevelTests.Shown. PlayerPrefs, the time scale and the
 * timer carry over from one step to the next, so the order of Run calls inside a test matters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs L9 to L16 on the level scenes: pause, ads, navigation, HUD buttons, promo, result panel
// animation, cameras and small effects, public helpers.
public class LevelUiTests
{
    /// <summary>
    /// Forwards to LevelTests.Shown so these tests use the same check of which UI entries of the
    /// level are displayed.
    /// </summary>
    static bool Shown(GamePlay game, params int[] ui) { return LevelTests.Shown(game, ui); }

    /// <summary>
    /// Ends a level by calling enemyDown until the static ParkingAreaLeft reaches zero. The loop
    /// relies on each call lowering that count, and a level that starts at zero gets no calls.
    /// </summary>
    static void Complete(GamePlay game) { while (GamePlay.ParkingAreaLeft > 0) { game.enemyDown(); } }

    [Fact]
    public void EscapePausesAndResumesButNotOnAnOfferPanel()
    {
        using Game g = new Game();
        GamePlay game = g.Level(2);
        // The AudioSource is fetched before pausing so its mute flag can be compared with the time
        // scale after each Escape.
        AudioSource sound = game.GetComponent<AudioSource>();
        // The first Escape pauses the level, and the returned text shows an interstitial-opened
        // callback. The paused state is a time scale of 0 with muted sound.
        Assert.Contains("HandleInterstitialOpened", g.Run("key Escape"));
        Assert.True(Shown(game, 3));
        Assert.Equal((0f, true), (Time.timeScale, sound.mute));
        float left = timer.timeLeft;
        // A second of waiting while time stands still at scale 0 must leave timer.timeLeft
        // unchanged.
        g.Run("wait 1");
        Assert.Equal(left, timer.timeLeft);
        // Escape again resumes the level. The wait after it lets the timer run, so timeLeft ends
        // below the saved value.
        Assert.Contains("HandleInterstitialLoaded", g.Run("key Escape", "wait 1"));
        Assert.True(Shown(game, 5, 9, 13));
        Assert.Equal((1f, false), (Time.timeScale, sound.mute));
        Assert.True(timer.timeLeft < left);

        // With 100 coins saved and 0.1 seconds left, a 0.2 second wait runs the timer out and
        // shows entry 12. An Escape there must leave entry 12 shown.
        PlayerPrefs.SetInt("Coin", 100);
        timer.timeLeft = 0.1f;
        g.Run("wait 0.2", "key Escape");
        Assert.True(Shown(game, 12));
    }

    [Fact]
    public void ShownInterstitialsFlipTheUnitAndAnUnloadedOneIsNotShown()
    {
        using Game g = new Game();
        GamePlay game = g.Level(2);
        // Each Pause click asks for an interstitial. The saved ADname switches between SG and
        // Priralio only when one is actually shown.
        g.Run("click Pause_bttn");
        Assert.Equal("SG", PlayerPrefs.GetString("ADname"));
        // Calling ShowInterstitial straight after a pause finds nothing loaded, prints the
        // not-ready message and leaves ADname as SG.
        game.GetComponent<AD>().ShowInterstitial();
        Assert.Contains("Interstitial is not ready yet.", g.Printed);
        Assert.Equal("SG", PlayerPrefs.GetString("ADname"));
        // After a resume and a pause the first unit is shown and ADname flips. The next cycle
        // shows the second unit and flips it back.
        Assert.Contains("ad YOUR_FIRST_INTERSTITIAL_AD_UNIT_ID shown", g.Run("click Resume_bttn", "click Pause_bttn"));
        Assert.Equal("Priralio", PlayerPrefs.GetString("ADname"));
        Assert.Contains("ad YOUR_SECOND_INTERSTITIAL_AD_UNIT_ID shown", g.Run("click Resume_bttn", "click Pause_bttn"));
        Assert.Equal("SG", PlayerPrefs.GetString("ADname"));
    }

    [Fact]
    public void ResultAndPauseButtonsReachTheirScenesAndPanels()
    {
        using Game g = new Game();
        // Finishing level 10 and pressing Next loads the Level1 scene with CurrentLevel advanced
        // to 11. The 0.1 second waits give each scene load time to happen.
        Complete(g.Level(10));
        g.Run("click Next_bttn", "wait 0.1");
        Assert.Equal(("Level1", 11), (Application.loadedLevelName, PlayerPrefs.GetInt("CurrentLevel")));
        // Retry after a failure reloads the same level number, 4.
        g.Level(4).levelFailed();
        g.Run("click Retry_bttn", "wait 0.1");
        Assert.Equal(("Level1", 4), (Application.loadedLevelName, PlayerPrefs.GetInt("CurrentLevel")));
        // Menu from pause must land on MainMenu with its main panel visible and the time scale
        // back at 1.
        g.Run("wait 1.2", "click Pause_bttn", "click Menu_bttn", "wait 0.1");
        Assert.Equal(("MainMenu", 1f, 1f), (Application.loadedLevelName, Game.Find<CanvasGroup>("MainPanel").alpha, Time.timeScale));
        // After a time-up, the Level button lands on MainMenu with the level panel visible
        // instead.
        g.Level(4).Timeup();
        g.Run("click Level_bttn", "wait 0.1");
        Assert.Equal(("MainMenu", 1f), (Application.loadedLevelName, Game.Find<CanvasGroup>("LevelPanel").alpha));
        g.Level(4);
        // Quit from pause goes to LevelSelection and also restores the time scale to 1.
        g.Run("click Pause_bttn", "click Quit_bttn", "wait 0.1");
        Assert.Equal(("LevelSelection", 1f), (Application.loadedLevelName, Time.timeScale));

        GamePlay game = g.Level(4);
        // Running out the timer with 100 coins shows entry 12 without freezing time. Buying more
        // time, pausing, resuming and then calling warning_cancel ends with entries 5, 9 and 13
        // shown.
        PlayerPrefs.SetInt("Coin", 100);
        timer.timeLeft = 0.1f;
        g.Run("wait 0.2", "click Ok_bttn");
        Assert.True(Shown(game, 12));
        Assert.Equal(1, Time.timeScale);
        g.Run("click MoreTime_bttn", "click Pause_bttn", "click Resume_bttn");
        game.warning_cancel();
        Assert.True(Shown(game, 5, 9, 13));
    }

    [Fact]
    public void HudButtonsWork()
    {
        using Game g = new Game();
        GamePlay game = g.Level(1);
        // The first MiniMap click hides the map and puts + on its label. The second click restores
        // both.
        g.Run("click MiniMap_bttn");
        Assert.Null(GameObject.Find("MiniMap"));
        Assert.Equal("+", Game.Find<Text>("MiniMap_txt").text);
        g.Run("click MiniMap_bttn");
        Assert.NotNull(GameObject.Find("MiniMap"));
        Assert.Equal("-", Game.Find<Text>("MiniMap_txt").text);
        // The cow ([0]) dies in order, then the fawn ([2]) out of order: the map shows again, dying and gone.
        foreach (int i in new[] { 0, 2 })
        {
            EnemyHealthSystem prey = game.parkingArea[i].GetComponentInChildren<EnemyHealthSystem>();
            // Zero health plus the attack coroutine kills the animal. The map toggles that follow,
            // both soon after and a second later, must print no exception.
            prey.currentHealth = 0;
            prey.StartCoroutine(prey.attack());
            Assert.DoesNotContain("Exception", g.Run("wait 3", "click MiniMap_bttn", "click MiniMap_bttn", "wait 1", "click MiniMap_bttn", "click MiniMap_bttn"));
            Assert.Equal("-", Game.Find<Text>("MiniMap_txt").text);
        }
        // The tutorial button returns to entries 5, 9 and 13 and records UIcheck as 1.
        g.Run("click Tutorial_bttn");
        Assert.True(Shown(game, 5, 9, 13));
        Assert.Equal(1, PlayerPrefs.GetInt("UIcheck"));
        // Walking forward for half a second first gives ResetPosition a move to undo back to the
        // origin.
        g.Run("axis Vertical 1", "wait 0.5", "axis Vertical 0", "click ResetPosition_bttn");
        Assert.Equal(Vector3.zero, LevelTests.Player().transform.position);
        // Coin_bttn leaves 1500 coins in PlayerPrefs and on coin_txt alike.
        g.Run("click Coin_bttn");
        Assert.Equal(("1500", 1500), (Game.Find<Text>("coin_txt").text, PlayerPrefs.GetInt("Coin")));
    }

    [Fact]
    public void PauseShowsOneRandomPromoAndItsButtonOpensItsAddress()
    {
        using Game g = new Game();
        g.Level(2);
        // After pausing, the promo sprite's name must end with RandomAd.AdNumber, and clicking it
        // must report an OpenURL call to a store page.
        g.Run("click Pause_bttn", "wait 0.1");
        Assert.Equal("promo_" + RandomAd.AdNumber, Game.Find<Image>("PromoAd").overrideSprite.name);
        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=com.dordelix.", g.Run("click PromoAd"));
    }

    [Fact]
    public void ResultPanelSlidesAndScalesItsPartsBack()
    {
        using Game g = new Game();
        GamePlay game = g.Level(2);
        Complete(game);
        // At 0.04 seconds the first and last buttons start off to either side at -100 and 600,
        // child 1 sits at height 480, and child 0 is scaled to about half.
        g.Run("wait 0.04");
        Transform panel = game.UI[0].transform, buttons = panel.GetChild(2);
        Assert.Equal((-100f, 600f), (buttons.GetChild(0).position.x, buttons.GetChild(3).position.x));
        Assert.Equal(480, panel.GetChild(1).position.y);
        Assert.InRange(panel.GetChild(0).localScale.x, 0.5f, 0.55f);
        // At 1.34 seconds button 1 lies between its start and its end of 220, while button 2 is
        // still at 600, so the buttons slide in one after another.
        g.Run("wait 1.3");
        Assert.InRange(buttons.GetChild(1).position.x, -99, 219);
        Assert.Equal(600, buttons.GetChild(2).position.x);
        g.Run("wait 2.5");
        // At 3.84 seconds button i has settled at 100 + 120 * i, that is 100, 220, 340 and 460.
        // Child 0 is back at full scale and child 1 at height 200.
        for (int i = 0; i < 4; i++) { Assert.Equal(100 + 120 * i, buttons.GetChild(i).position.x); }
        Assert.Equal((Vector3.one, 200f), (panel.GetChild(0).localScale, panel.GetChild(1).position.y));
    }

    [Fact]
    public void CamerasAndSmallEffectsRun()
    {
        using Game g = new Game();
        // The 3.6 second wait passes the splash, and 1.2 seconds more lets the menu lion play its
        // roar with sound.
        g.Run("wait 3.6");
        GameObject lion = GameObject.Find("MenuLion");
        g.Run("wait 1.2");
        Assert.True(lion.GetComponent<Animation>().IsPlaying("roar") && lion.GetComponent<AudioSource>().isPlaying);
        g.Level(2);
        // The Arrow's local height is read before walking, so a different value afterwards shows
        // that it moved.
        float y = GameObject.Find("Arrow").transform.localPosition.y;
        g.Run("axis Vertical 1", "wait 1", "axis Vertical 0");
        Transform player = LevelTests.Player().transform, camera = Camera.main.transform;
        Assert.NotEqual(y, GameObject.Find("Arrow").transform.localPosition.y);
        // The health canvas must face within two degrees of the camera's yaw.
        Assert.InRange(camera.eulerAngles.y - GameObject.Find("HealthCanvas").transform.eulerAngles.y, -2, 2);
        g.Run("wait 1");
        // Two seconds into the level the hint button has gone by itself. In the fresh load below,
        // a click removes it at once.
        Assert.Null(GameObject.Find("Hint_bttn"));
        // Settled after walking and after turning: 10 behind the player along its facing, 5 above.
        Assert.InRange(Vector3.Distance(camera.position, player.position - player.forward * 10 + Vector3.up * 5), 0, 0.2f);
        // Turning left and then walking checks that the camera follows a new facing as well as a
        // new position.
        g.Run("axis Horizontal -1", "wait 1", "axis Horizontal 0", "axis Vertical 1", "wait 1", "axis Vertical 0", "wait 2");
        Assert.InRange(Vector3.Distance(camera.position, player.position - player.forward * 10 + Vector3.up * 5), 0, 0.2f);
        g.Level(2);
        g.Run("click Hint_bttn");
        Assert.Null(GameObject.Find("Hint_bttn"));
    }

    [Fact]
    public void PublicHelpersMoveTheSecondAnimalAndDeleteTheRest()
    {
        using Game g = new Game();
        GamePlay game = g.Level(2);
        // checkPostion runs as a coroutine and gets five seconds to bring animal 1 within 0.2 of
        // the origin.
        game.StartCoroutine(game.checkPostion());
        g.Run("wait 5");
        Assert.InRange(Vector3.Distance(game.parkingArea[1].transform.position, Vector3.zero), 0, 0.2f);
        GameObject[] items = { new GameObject("a"), new GameObject("b"), new GameObject("c") };
        // DeleteUnusedItem keeps the item at the given index and removes the rest. The short wait
        // lets the removal take effect before Unity's == null comparison is checked.
        game.DeleteUnusedItem(items, 1);
        g.Run("wait 0.02");
        Assert.True(items[0] == null && items[1] != null && items[2] == null);
    }
}
