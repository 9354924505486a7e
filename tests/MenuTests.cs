/*
 * Walks the menu scenes by running scripted clicks, keys, swipes and waits through a Game, then
 * checks scene names, panel opacity, button state, sprites and PlayerPrefs. Alpha reads a panel's
 * CanvasGroup alpha, where 1 is shown and 0 hidden in these checks. Open reads whether a level
 * button is interactable. Many tests set PlayerPrefs before a Load or wait so the scene reads them
 * when it starts, and "wait 3.6" is the usual way past the splash into MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs M1 to M15: Splash, MainMenu, Vehicleselect and LevelSelection.
public class MenuTests
{
    static float Alpha(string panel) { return Game.Find<CanvasGroup>(panel).alpha; }

    static bool Open(string level) { return Game.Find<Button>(level).interactable; }

    [Fact]
    public void SplashOpensTheMenuAtThreeAndAHalfSeconds()
    {
        using Game game = new Game();
        // The two waits bracket the switch between 3.4 and 3.52 seconds, around the 3.5 second
        // mark.
        game.Run("wait 3.4");
        Assert.Equal("Splash", Application.loadedLevelName);
        game.Run("wait 0.12");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingTextureIsDrawnOnlyWhileASceneLoadsAndSurvivesLoads()
    {
        using Game game = new Game();
        Assert.Equal(0, PlayerPrefs.GetInt("UINumber"));
        // Nothing is drawn during the splash. While MainMenu loads, the loading texture is drawn
        // exactly once, because splitting on the marker must leave a single piece after the first.
        Assert.DoesNotContain("GUI.DrawTexture", game.Run("wait 3.4"));
        Assert.Single(game.Run("wait 0.12").Split("GUI.DrawTexture loading")[1..]);
        Assert.DoesNotContain("GUI.DrawTexture", game.Run("wait 1"));
        // Drawing stops once loading ends, but the LoadingScreen object is still present in
        // MainMenu.
        Assert.NotNull(GameObject.Find("LoadingScreen"));
    }

    [Fact]
    public void MainMenuWritesDefaultsOnlyOnTheFirstRun()
    {
        using Game game = new Game();
        // On a first run MainMenu saves car1 and car as 1 and AD as True, sets the music to 0.5,
        // and shows a score of 0 on the main panel.
        game.Run("wait 3.6");
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Equal(1, PlayerPrefs.GetInt("car"));
        Assert.Equal("True", PlayerPrefs.GetString("AD"));
        Assert.Equal(0.5f, Game.Find<AudioSource>("Music").volume);
        Assert.Equal("Score : 0", Game.Find<Text>("Score_txt").text);
        Assert.Equal(1, Alpha("MainPanel"));

        // These values are saved before reloading so the second load must read them. The car stays
        // 2, the volume becomes 0.8 and the score 1500, and UINumber 2 shows the level panel
        // instead of the main one.
        PlayerPrefs.SetInt("car", 2);
        PlayerPrefs.SetFloat("VolumeLevel", 0.8f);
        PlayerPrefs.SetInt("TotalScore", 1500);
        PlayerPrefs.SetInt("UINumber", 2);
        Assert.Contains(" isLoginOnce True", game.Load("MainMenu"));
        Assert.Equal(2, PlayerPrefs.GetInt("car"));
        Assert.Equal(0.8f, Game.Find<AudioSource>("Music").volume);
        Assert.Equal("Score : 1500", Game.Find<Text>("Score_txt").text);
        Assert.Equal(1, Alpha("LevelPanel"));
        Assert.Equal(0, Alpha("MainPanel"));
    }

    [Fact]
    public void MenuButtonsMoveBetweenPanelsAndStoreTheirNumber()
    {
        using Game game = new Game();
        // Each panel move saves UINumber: 1 for the car panel, 2 for the level panel, and back
        // down to 0 on the main panel.
        game.Run("wait 3.6", "click Play_bttn");
        Assert.Equal((0f, 1f, 1), (Alpha("MainPanel"), Alpha("CarPanel"), PlayerPrefs.GetInt("UINumber")));
        game.Run("click Drive_bttn");
        Assert.Equal((0f, 1f, 2), (Alpha("CarPanel"), Alpha("LevelPanel"), PlayerPrefs.GetInt("UINumber")));
        game.Run("click LevelBack_bttn");
        Assert.Equal((1f, 0f, 1), (Alpha("CarPanel"), Alpha("LevelPanel"), PlayerPrefs.GetInt("UINumber")));
        game.Run("click Back_bttn");
        Assert.Equal((1f, 0f, 0), (Alpha("MainPanel"), Alpha("CarPanel"), PlayerPrefs.GetInt("UINumber")));
    }

    [Fact]
    public void EscapeTogglesTheQuitDialogAndQuitEndsTheGame()
    {
        using Game game = new Game();
        // Escape shows the quit panel and hides the car panel under it. A second Escape or Cancel
        // restores the car panel, and Quit reports Application.Quit.
        game.Run("wait 3.6", "click Play_bttn", "key Escape");
        Assert.Equal((1f, 0f), (Alpha("QuitPanel"), Alpha("CarPanel")));
        game.Run("key Escape");
        Assert.Equal((0f, 1f), (Alpha("QuitPanel"), Alpha("CarPanel")));
        game.Run("key Escape", "click Cancel_bttn");
        Assert.Equal((0f, 1f), (Alpha("QuitPanel"), Alpha("CarPanel")));
        Assert.Contains("Application.Quit", game.Run("key Escape", "click Quit_bttn"));
    }

    [Fact]
    public void SoundButtonTogglesAndEachScreenAppliesIt()
    {
        using Game game = new Game();
        // The sound button pauses the AudioListener, shows the off sprite and saves soundOnOff as
        // 1.
        game.Run("wait 3.6", "click Sound_bttn");
        Assert.True(AudioListener.pause);
        Assert.Equal("sound_off", Game.Find<Image>("Sound_bttn").overrideSprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("soundOnOff"));
        // The listener is unpaused by hand so that loading a level proves the scene reapplies the
        // saved setting.
        AudioListener.pause = false;
        game.Level(1);
        Assert.True(AudioListener.pause);
        // With the saved value set back to 0, Vehicleselect unpauses the listener.
        PlayerPrefs.SetInt("soundOnOff", 0);
        game.Load("Vehicleselect");
        Assert.False(AudioListener.pause);
        game.Load("MainMenu");
        // Two clicks bring the button back to on and save 0.
        game.Run("click Sound_bttn", "click Sound_bttn");
        Assert.Equal(("sound_on", 0), (Game.Find<Image>("Sound_bttn").overrideSprite.name, PlayerPrefs.GetInt("soundOnOff")));
        // after a restart the listener plays again, but the saved off setting holds
        game.Run("click Sound_bttn");
        AudioListener.pause = false;
        game.Load("MainMenu");
        Assert.Equal((true, "sound_off"), (AudioListener.pause, Game.Find<Image>("Sound_bttn").overrideSprite.name));
    }

    [Fact]
    public void ResetClearsProgressAndRestoresDefaults()
    {
        using Game game = new Game();
        // Before Reset, the saved coins, score and Car1Level of 4 make level 2 open and show 900
        // coins.
        PlayerPrefs.SetInt("Coin", 900);
        PlayerPrefs.SetInt("TotalScore", 3000);
        PlayerPrefs.SetInt("Car1Level", 4);
        game.Run("wait 3.6");
        Assert.True(Open("2_level"));
        Assert.Equal("900", Game.Find<Text>("TotalCoin_txt").text);
        game.Run("click Reset_bttn");
        // Reset zeroes score, coins and Car1Level and sets car and car1 back to 1, leaving only
        // level 1 open.
        Assert.Equal("Score : 0", Game.Find<Text>("Score_txt").text);
        Assert.Equal("0", Game.Find<Text>("TotalCoin_txt").text);
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("car"), PlayerPrefs.GetInt("car1"), PlayerPrefs.GetInt("Car1Level")));
        Assert.True(Open("1_level"));
        Assert.False(Open("2_level"));
    }

    [Fact]
    public void MoreGamesOpensTheStoreAddress()
    {
        using Game game = new Game();
        game.Run("wait 3.6");
        // The store address must appear in the text returned by the click.
        Assert.Contains("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en", game.Run("click MoreGames_bttn"));
    }

    [Fact]
    public void MenuCameraEasesTowardTheChosenMount()
    {
        using Game game = new Game();
        game.Run("wait 3.6", "click Play_bttn", "wait 1");
        float x = Camera.main.transform.position.x;
        game.Run("wait 1");
        // The first reading is already past 0.5, and a second later the camera has moved at least
        // 0.5 further while staying under 20, so it is still easing.
        Assert.InRange(x, 0.5f, 20);
        Assert.InRange(Camera.main.transform.position.x, x + 0.5f, 20);
    }

    [Fact]
    public void CarSelectionShowsEachCarAndDrivesOnlyAnOwnedOne()
    {
        using Game game = new Game();
        // CarRight swaps the lion model for the dino and shows its performance sprite, the lock
        // and a cost of 10000. Car2_bttn is not interactable.
        game.Run("wait 3.6", "click Play_bttn", "click CarRight_bttn");
        Assert.True(GameObject.Find("Dino_model") != null && GameObject.Find("Lion_model") == null);
        Assert.Equal("performance_dino", Game.Find<Image>("Performance").overrideSprite.name);
        Assert.True(Game.Find<Image>("LockIcon").enabled);
        Assert.Equal("10000", Game.Find<Text>("Cost_txt").text);
        Assert.False(Game.Find<Button>("Car2_bttn").interactable);
        game.Run("wait 1");
        // After a second the speed bar's width has changed to between -39.9 and -1.
        Assert.InRange(Game.Find<Image>("Speed_bar").rectTransform.sizeDelta.x, -39.9f, -1);
        // A second CarRight followed by Drive still leaves the saved car at 1.
        game.Run("click CarRight_bttn", "click Drive_bttn");
        Assert.Equal(1, PlayerPrefs.GetInt("car"));
        // Car1_bttn shows the lion with no cost text and no lock, and CarLeft shows the lion's
        // performance sprite.
        game.Run("click Back_bttn", "click Play_bttn", "click Car1_bttn");
        Assert.True(GameObject.Find("Lion_model") != null && GameObject.Find("Cost_txt") == null);
        Assert.False(Game.Find<Image>("LockIcon").enabled);
        game.Run("click CarLeft_bttn");
        Assert.Equal("performance_lion", Game.Find<Image>("Performance").overrideSprite.name);
    }

    [Fact]
    public void BuyTakesThePriceOrOpensTheStore()
    {
        using Game game = new Game();
        PlayerPrefs.SetInt("Coin", 9999);
        // With 9999 coins, one short of 10000, Buy opens the store panel and changes neither the
        // coins nor car2.
        game.Run("wait 3.6", "click Play_bttn", "click Car2_bttn", "click Buy_bttn");
        Assert.NotNull(GameObject.Find("StorePanel"));
        Assert.Equal((9999, 0), (PlayerPrefs.GetInt("Coin"), PlayerPrefs.GetInt("car2")));
        PlayerPrefs.SetInt("Coin", 12000);
        game.Load("MainMenu");
        // With 12000 coins Buy takes 10000, leaving 2000 in PlayerPrefs and on screen. It also
        // sets car2 to 1 and removes the lock, so Drive then saves car 2.
        game.Run("click Play_bttn", "click Car2_bttn", "click Buy_bttn");
        Assert.Equal((2000, 1), (PlayerPrefs.GetInt("Coin"), PlayerPrefs.GetInt("car2")));
        Assert.Equal("2000", Game.Find<Text>("TotalCoin_txt").text);
        Assert.False(Game.Find<Image>("LockIcon").enabled);
        game.Run("click Drive_bttn");
        Assert.Equal(2, PlayerPrefs.GetInt("car"));
    }

    [Fact]
    public void CarScreenBackLoadsTheMainMenu()
    {
        using Game game = new Game();
        game.Load("Vehicleselect");
        // Back in Vehicleselect loads MainMenu as a scene.
        game.Run("click Back_bttn", "wait 0.1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelButtonsOpenUpToTheCarsProgressAndPageByTwo()
    {
        using Game game = new Game();
        PlayerPrefs.SetInt("Car1Level", 2);
        PlayerPrefs.SetInt("Car2Level", 5);
        PlayerPrefs.SetInt("car", 1);
        // Levels are open up to one past the car's saved progress, and each page holds two
        // buttons. With Car1Level 2, levels 1 and 2 are open and level 3 is on the next page.
        game.Load("LevelSelection");
        Assert.Equal("LEVEL 1", GameObject.Find("1_level").GetComponentInChildren<Text>().text);
        Assert.Equal(("level_green", "level_blue"), (Game.Find<Image>("1_level").overrideSprite.name, Game.Find<Image>("2_level").overrideSprite.name));
        Assert.Null(GameObject.Find("3_level"));
        // On the first page, a left click and a right swipe both stay on page one.
        game.Run("click LevelLeft_bttn", "swipe 100");
        Assert.NotNull(GameObject.Find("1_level"));
        // One right click shows levels 3 and 4, of which only 3 is open, one past Car1Level 2.
        game.Run("click LevelRight_bttn");
        Assert.Null(GameObject.Find("1_level"));
        Assert.True(Open("3_level"));
        Assert.False(Open("4_level"));
        // Two left swipes move forward two pages and one right swipe moves back one, landing on
        // levels 5 and 6.
        game.Run("swipe -100", "swipe -100", "swipe 100");
        Assert.NotNull(GameObject.Find("5_level"));
        // Twelve clicks are more than the pages left, and the extra ones keep level 20 shown.
        for (int i = 0; i < 12; i++) { game.Run("click LevelRight_bttn"); }
        Assert.NotNull(GameObject.Find("20_level"));
        PlayerPrefs.SetInt("car", 2);
        game.Load("LevelSelection");
        // For car 2 with progress 5, three right clicks reach levels 7 and 8 with 7 closed. One
        // step back shows 6 open.
        game.Run("click LevelRight_bttn", "click LevelRight_bttn", "click LevelRight_bttn");
        Assert.False(Open("7_level"));
        game.Run("click LevelLeft_bttn");
        Assert.True(Open("6_level"));
        Assert.Equal("level_green", Game.Find<Image>("6_level").overrideSprite.name);
        // In MainMenu the level panel follows the car that Drive stores; a locked car's Drive stores none.
        PlayerPrefs.SetInt("Car1Level", 1);
        PlayerPrefs.SetInt("Car2Level", 0);
        PlayerPrefs.SetInt("car", 1);
        PlayerPrefs.SetInt("Coin", 10000);
        game.Load("MainMenu");
        // Drive on the unowned car 2 leaves car at 1, so level 2 stays open from car 1's progress
        // of 1.
        game.Run("click Play_bttn", "click Car2_bttn", "click Drive_bttn");
        Assert.Equal((1, true), (PlayerPrefs.GetInt("car"), Open("2_level")));
        // After buying with 10000 coins, Drive saves car 2, and its Car2Level of 0 closes level 2.
        game.Run("click LevelBack_bttn", "click Buy_bttn", "click Drive_bttn");
        Assert.Equal((2, false), (PlayerPrefs.GetInt("car"), Open("2_level")));
        game.Run("click LevelBack_bttn", "click Car1_bttn", "click Drive_bttn");
        Assert.True(Open("2_level"));
    }

    [Fact]
    public void LevelButtonLoadsItsLevelSceneAndALockedOneDoesNothing()
    {
        using Game game = new Game();
        PlayerPrefs.SetInt("UINumber", 1);
        PlayerPrefs.SetInt("car", 1);
        game.Load("LevelSelection");
        Assert.False(Open("2_level"));
        // Clicking the closed level 2 leaves the scene unchanged.
        game.Run("click 2_level", "wait 0.1");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        // Level 1 loads Level1, saves CurrentLevel 1 and resets UINumber to 0.
        game.Run("click 1_level", "wait 0.1");
        Assert.Equal(("Level1", 1, 0), (Application.loadedLevelName, PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("UINumber")));
        // Car1Level 19 opens every level through 20. Five swipes move from page 1-2 to page 11-12,
        // and level 12 loads the Level2 scene, whereas levels 1, 4 and 11 used Level1.
        PlayerPrefs.SetInt("Car1Level", 19);
        game.Load("LevelSelection");
        game.Run("swipe -100", "swipe -100", "swipe -100", "swipe -100", "swipe -100", "click 12_level", "wait 0.1");
        Assert.Equal(("Level2", 12), (Application.loadedLevelName, PlayerPrefs.GetInt("CurrentLevel")));
    }

    [Fact]
    public void LevelScreenBackLoadsTheCarScreen()
    {
        using Game game = new Game();
        game.Load("LevelSelection");
        // Back in LevelSelection returns to Vehicleselect.
        game.Run("click LevelBack_bttn", "wait 0.1");
        Assert.Equal("Vehicleselect", Application.loadedLevelName);
    }
}
