/*
 * Checks the level scenes end to end. Each test opens a fresh Game, starts a level through
 * Game.Level, and drives the player by typing axis, button, wait and click commands. It then
 * asserts on scene objects, the static state of GamePlay, ParkingTrigger and timer, PlayerPrefs
 * and the printed output. The helpers share that flow: Shown compares the whole set of UI panels
 * at once, and Approach, Crash and FaceTheProp replay fixed input sequences. Positions and panel
 * changes are read after exact spans of simulated time, so the wait lengths matter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// Jobs L1 to L8 on the level scenes: start, steering, hunting, animal AI, completion, parking,
// timer and life.
public class LevelTests
{
    /// <summary>
    /// Drops empty parkingArea slots and keeps the rest in slot order, so the first test can expect
    /// Cow, Deer and Fawn in that order.
    /// </summary>
    static AIAnimal[] Animals(GamePlay game) { return game.parkingArea.Where(a => a != null).Select(a => a.GetComponent<AIAnimal>()).ToArray(); }

    /// <summary>
    /// Index 0 assumes the level has already spawned its player, so call this only after loading is
    /// past.
    /// </summary>
    internal static GameObject Player() { return GameObject.FindGameObjectsWithTag("Player")[0]; }

    /// <summary>
    /// Checks all 14 panel slots at once. A slot passes if it is empty or if its active state
    /// matches whether its index is listed. So Shown(game, 0) means panel 0 is up and every other
    /// panel present is hidden.
    /// </summary>
    internal static bool Shown(GamePlay game, params int[] ui)
    {
        return Enumerable.Range(0, 14).All(i => game.UI[i] == null || game.UI[i].activeSelf == ui.Contains(i));
    }

    // Walks the lion 9 units ahead, into the sight of the first animal, which then comes or goes.
    static string Approach(Game g) { return g.Run("axis Vertical 1", "wait 0.9", "axis Vertical 0", "wait 2"); }

    // Runs the lion into the level prop behind its start and back out again.
    static void Crash(Game g) { g.Run("axis Vertical 1", "wait 0.6", "axis Vertical -1", "wait 0.6", "axis Vertical 0"); }

    static void CrashUntil(Game g, GamePlay game, int ui)
    {
        // The 20-try cap makes a run that never reaches the panel set fail the assert below
        // instead of looping forever.
        for (int i = 0; i < 20 && !Shown(game, ui); i++) { Crash(g); }
        Assert.True(Shown(game, ui));
    }

    /// <summary>
    /// The one-second full Horizontal turn is the 180-degree turn checked in the steering test. The
    /// 0.8 s drive that follows puts the prop within reach of Crash's runs.
    /// </summary>
    static void FaceTheProp(Game g) { g.Run("axis Horizontal 1", "wait 1", "axis Horizontal 0", "axis Vertical 1", "wait 0.8", "axis Vertical 0"); }

    [Fact]
    public void LevelStartsFromTheTables()
    {
        using Game g = new Game();
        PlayerPrefs.SetInt("UIcheck", 5);
        PlayerPrefs.SetInt("car", 1);
        PlayerPrefs.SetInt("CurrentLevel", 1);
        // The level prefs are set by hand rather than through Game.Level, so the loading screen
        // can be seen at 0.5 s. The later 0.7 s wait brings the total to the same 1.2 s that Level
        // waits.
        g.Load("Level1", 0.5);
        Assert.True(GameObject.Find("Loading") != null && GameObject.Find("HUD") == null);
        string printed = g.Run("wait 0.7");
        GamePlay game = (GamePlay)Object.FindObjectOfType(typeof(GamePlay));
        // Level 1 shows panel 10 as well. The level 11 check below shows the same set without it.
        Assert.True(Shown(game, 5, 9, 10, 13));
        Assert.Equal("Lion(Clone)", Player().name);
        Assert.Equal(new Vector3(0, 0, 0), Player().transform.position);
        Assert.NotNull(GameObject.Find("Prop_1(Clone)"));
        AIAnimal[] animals = Animals(game);
        Assert.Equal(new[] { "Cow(Clone)", "Deer(Clone)", "Fawn(Clone)" }, animals.Select(a => a.name));
        Assert.All(animals, a => Assert.Equal(1, a.waypointsNumber));
        Assert.Equal(3, GamePlay.ParkingAreaLeft);
        // The range allows for the little time that has already run since the level started. Level
        // 11 starts from 180 instead.
        Assert.InRange(timer.timeLeft, 119, 120);
        // The parking text carries a leading space before the count.
        Assert.Equal((" 3", "0", 100f), (Game.Find<Text>("parking_txt").text, Game.Find<Text>("coin_txt").text, game.healthSlider.GetComponent<Slider>().value));
        Assert.True(game.miniMap.enabled);
        Assert.Contains("HandleInterstitialLoaded event received.", printed);

        // Level 11 or above loads the Level2 scene, here with car 2, which gives a different
        // player and start position.
        game = g.Level(11, 2);
        Assert.True(Shown(game, 5, 9, 13));
        Assert.Equal(("Dino(Clone)", new Vector3(15, 0, 60)), (Player().name, Player().transform.position));
        Assert.Equal(new[] { 1, 2, 1 }, Animals(game).Select(a => a.waypointsNumber));
        Assert.InRange(timer.timeLeft, 179, 180);
        Assert.NotNull(GameObject.Find("Prop_12(Clone)"));
        game = g.Level(20);
        // Level 20 has eight animals to clear against three on level 1.
        Assert.Equal(8, GamePlay.ParkingAreaLeft);
    }

    [Fact]
    public void AxesTurnAndMoveTheLionAndItStopsAtZero()
    {
        using Game g = new Game();
        g.Level(1);
        g.Run("axis Vertical 1", "wait 0.5", "axis Vertical 0", "wait 0.5");
        // Half a second at full Vertical moves the lion about 5 units, so about 10 units a second.
        // The half second at zero that follows checks that it stops rather than drifting.
        Assert.Equal(5, Player().transform.position.x, 1);
        g.Run("axis Horizontal 1", "wait 1", "axis Horizontal 0");
        Assert.Equal(180, Player().transform.eulerAngles.y, 0);
        g.Run("axis Vertical 1", "wait 0.5", "axis Vertical 0", "wait 0.5");
        // After the turn, the same half-second drive ends 5 units along z from the first stop, to
        // within 0.01.
        Assert.InRange(Vector3.Distance(new Vector3(5, 0, -5), Player().transform.position), 0, 0.01f);
    }

    [Fact]
    public void StrikesTakeHealthFromTheTouchedPreyUntilItDiesOnce()
    {
        using Game g = new Game();
        g.Level(1);
        GameObject cow = GameObject.Find("Cow(Clone)");
        EnemyHealthSystem health = cow.GetComponentInChildren<EnemyHealthSystem>();
        Approach(g);
        // Walking up alone does no damage.
        Assert.Equal(100, health.currentHealth);
        g.Run("button Fire1", "wait 1");
        // Fire1 takes 10 health, and the bar shows the same fraction: 90 of 100 gives 0.9.
        Assert.Equal((90f, 0.9f), (health.currentHealth, health.healthBar.fillAmount));
        g.Run("button Fire2", "wait 1");
        // Fire2 takes 20.
        Assert.Equal(70, health.currentHealth);
        g.Run("button Fire2", "axis Vertical -1", "wait 1", "axis Vertical 0", "wait 1");
        // A strike while backing away misses, because the cow is no longer touched.
        Assert.Equal(70, health.currentHealth);
        Approach(g);
        // Four more Fire2 strikes take 70 down past zero, and each death effect is checked below.
        g.Run("button Fire2", "wait 1", "button Fire2", "wait 1", "button Fire2", "wait 1", "button Fire2", "wait 1");
        Assert.True(health.bloodSplash2.emit);
        Assert.False(cow.GetComponentInChildren<CapsuleCollider>().enabled);
        Assert.Null(cow.GetComponent<bl_MiniMapItem>());
        Assert.True(cow.GetComponent<Animation>().IsPlaying("die"));
        // Death alone does not change the count yet.
        Assert.Equal(3, GamePlay.ParkingAreaLeft);
        g.Run("button Fire2", "wait 1.9");
        // About two seconds after the death the count falls to 2 and 500 coins are paid.
        Assert.Equal((2, 500), (GamePlay.ParkingAreaLeft, PlayerPrefs.GetInt("Coin")));
        Assert.True(cow != null);
        g.Run("wait 1");
        Assert.True(cow == null);
        // The extra strike and the destroy leave both values as they were, so the death counts
        // only once.
        Assert.Equal((2, 500), (GamePlay.ParkingAreaLeft, PlayerPrefs.GetInt("Coin")));
    }

    [Fact]
    public void AnimalsPatrolThenFleeOrCharge()
    {
        using Game g = new Game();
        g.Level(1);
        AIAnimal cow = GameObject.Find("Cow(Clone)").GetComponent<AIAnimal>();
        NavMeshAgent agent = cow.GetComponent<NavMeshAgent>();
        Vector3[] path = Enumerable.Range(0, 3).Select(i => GameObject.Find("Path_1").transform.GetChild(i).position).ToArray();
        // While patrolling, the destination is always one of Path_1's three child points, at speed
        // 2.
        Assert.Contains(agent.destination, path);
        Assert.Equal(2, agent.speed);
        Approach(g);
        Assert.True(cow.playerOnSight);
        Assert.Equal(6, agent.speed);
        // With the player in sight, the cow speeds up to 6 and ends about 1.5 units from the lion.
        Assert.Equal(1.5f, Vector3.Distance(cow.transform.position, Player().transform.position), 1);

        g.Level(11, 2);
        AIAnimal fawn = GameObject.Find("Fawn(Clone)").GetComponent<AIAnimal>();
        Approach(g);
        Assert.Equal(AIAnimal.AnimalType.Fleet, fawn.type);
        // The fawn heads for a point more than 7 units farther from the player than it stands, and
        // it ends more than 7 units past the player along x.
        Assert.True(Vector3.Distance(fawn.GetComponent<NavMeshAgent>().destination, Player().transform.position) > Vector3.Distance(fawn.transform.position, Player().transform.position) + 7);
        Assert.True(fawn.transform.position.x > Player().transform.position.x + 7);
    }

    [Fact]
    public void TheLastAnimalDownCompletesTheLevelAndAdvancesOnlyTheNewest()
    {
        using Game g = new Game();
        GamePlay game = g.Level(1);
        game.enemyDown();
        game.enemyDown();
        // Two of level 1's three animals down leave the game running.
        Assert.True(GamePlay.GameStart);
        game.enemyDown();
        Assert.True(Shown(game, 0));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1Level"));
        // For example, 118.7 seconds left gives 3000 + 1000 + 118 * 10 = 5180, because the time is
        // cut to whole seconds.
        int score = 3000 + 1000 + (int)timer.timeLeft * 10;
        Assert.Equal(score, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("Score : " + score, Game.Find<Text>("score_txt").text);
        // The score text then switches each second, first to the time left and then to the coins.
        g.Run("wait 1");
        Assert.Equal("Time : " + (int)timer.timeLeft, Game.Find<Text>("score_txt").text);
        g.Run("wait 1");
        Assert.Equal("Coin : 1500", Game.Find<Text>("score_txt").text);
        Assert.Contains("HandleInterstitialOpened event received", g.Printed);

        game = g.Level(1);
        for (int i = 0; i < 3; i++) { game.enemyDown(); }
        // Replaying level 1 leaves Car1Level at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Car1Level"));
        PlayerPrefs.SetInt("Car1Level", 19);
        game = g.Level(20);
        for (int i = 0; i < 8; i++) { game.enemyDown(); }
        Assert.True(Shown(game, 2));
        // With Car1Level at 19, clearing level 20's eight animals shows panel 2 instead of panel 0
        // and leaves Car1Level unchanged.
        Assert.Equal(19, PlayerPrefs.GetInt("Car1Level"));
    }

    [Fact]
    public void ParkingCountsOnlyInsideClearStoppedAndFacingOut()
    {
        using Game g = new Game();
        g.Level(1);
        Renderer bg = GameObject.Find("bg").GetComponent<Renderer>();
        // Reversing 4.35 s reaches the outer bottom trigger without counting as parked.
        g.Run("axis Vertical -1", "wait 4.35", "axis Vertical 0", "wait 1");
        Assert.True(ParkingTrigger.Isouter_ButtomCollider);
        Assert.False(ParkingTrigger.parked);
        g.Run("axis Vertical 1", "wait 0.2");
        Assert.Equal(3, GamePlay.ParkingAreaLeft);
        // During the 0.2 s forward nudge the count holds. "Parked" is printed and the count drops
        // only within the 0.1 s after stopping.
        Assert.Contains("Parked", g.Run("axis Vertical 0", "wait 0.1"));
        Assert.Equal(2, GamePlay.ParkingAreaLeft);
        Assert.Equal((Color)new Color32(102, 255, 255, 255), bg.material.color);
        g.Run("wait 1");
        // The bg color changes a second after parking, and the trigger object is gone some 2
        // seconds later.
        Assert.Equal((Color)new Color32(255, 255, 51, 255), bg.material.color);
        g.Run("wait 2.1");
        Assert.Null(GameObject.Find("ParkingTrigger"));

        g.Level(1);
        g.Run("axis Vertical -1", "wait 6", "axis Vertical 0", "wait 1");
        // Reversing 6 s overshoots, and bg is yellow.
        Assert.Equal(Color.yellow, GameObject.Find("bg").GetComponent<Renderer>().material.color);
        g.Run("axis Horizontal 1", "wait 2", "axis Horizontal 0", "axis Vertical -1", "wait 2", "axis Vertical 0", "wait 1");
        Assert.True(GameObject.Find("ParkingTrigger").GetComponent<ParkingTrigger>().IsinnerCollider);
        // Turning and reversing sets the inner collider flag, yet the count stays at 3.
        Assert.Equal(3, GamePlay.ParkingAreaLeft);
    }

    [Fact]
    public void TimerRunsOutIntoMoreTimeOrTimeUp()
    {
        using Game g = new Game();
        GamePlay game = g.Level(1);
        g.Run("wait 1");
        // The time text shows whole seconds cut from timeLeft.
        Assert.Equal(((int)timer.timeLeft).ToString(), Game.Find<Text>("time_txt").text);
        PlayerPrefs.SetInt("Coin", 150);
        game.enemyDown();
        timer.timeLeft = 0.5f;
        g.Run("wait 1");
        Assert.True(Shown(game, 12));
        // Running out of time with coins in hand offers panel 12 and pauses the game with
        // timeScale 0.
        Assert.Equal(0, Time.timeScale);
        g.Run("click MoreTime_bttn");
        Assert.Equal(20, timer.timeLeft, 0);
        // More time resets the clock to 20 seconds and unpauses. The coin balance is read after
        // the animal taken down above.
        Assert.Equal((550, 1f), (PlayerPrefs.GetInt("Coin"), Time.timeScale));
        Assert.True(Shown(game, 5, 9, 13));
        PlayerPrefs.SetInt("Coin", 99);
        timer.timeLeft = 0.5f;
        g.Run("wait 1");
        // With 99 coins, time-up goes straight to panel 4 and ends the game.
        Assert.True(Shown(game, 4));
        Assert.False(GamePlay.GameStart);
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalScore"));

        game = g.Level(1);
        PlayerPrefs.SetInt("Coin", 100);
        timer.timeLeft = 0.5f;
        g.Run("wait 1", "click CancelMoreTime_bttn");
        Assert.True(Shown(game, 4));
        // Cancelling the offer also gives panel 4 and leaves the coins untouched.
        Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void HitsTakeLifeIntoMoreLifeOrLevelFailed()
    {
        using Game g = new Game();
        GamePlay game = g.Level(1);
        FaceTheProp(g);
        Crash(g);
        // One crash into the prop takes about 9 to 10 health.
        Assert.InRange(game.healthSlider.GetComponent<Slider>().value, 90, 91);
        PlayerPrefs.SetInt("Coin", 100);
        CrashUntil(g, game, 11);
        // With 100 coins, a life reaching 0 offers panel 11.
        Assert.Equal(0, game.healthSlider.GetComponent<Slider>().value);
        g.Run("click MoreLife_bttn");
        // More life restores 20 health and takes all 100 coins.
        Assert.Equal((20f, 0), (game.healthSlider.GetComponent<Slider>().value, PlayerPrefs.GetInt("Coin")));
        CrashUntil(g, game, 1);
        // With no coins left, the next loss of life goes to panel 1 and scores nothing.
        Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));

        game = g.Level(1);
        PlayerPrefs.SetInt("Coin", 100);
        FaceTheProp(g);
        CrashUntil(g, game, 11);
        g.Run("click CancelMoreLife_bttn");
        // Cancelling the more-life offer also leads to panel 1.
        Assert.True(Shown(game, 1));
    }
}
