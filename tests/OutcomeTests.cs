/*
 * Plays level 1 from the menu through scripted presses, triggers and collisions, and checks how
 * the level ends. It covers completion by holding the bus in the levelend trigger, the coins,
 * stars and unlocks that completion saves, the buttons on the complete and fail panels, and
 * failing from contacts. A number after a collide or trigger command adds that many repeats; the
 * health sum in the earlier HUD check shows this, where Obstacle 9 counts ten contacts. The last
 * three checks use the oldhud_lvl scene, whose health is BusMovement.health out of 100 instead of
 * the UI slider.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>How a level ends: parking to complete it, its buttons, crashing, and the earlier fail HUD.</summary>
public class OutcomeTests
{
    /// <summary>
    /// Menu path to level 1 of the first mode with bus 1.
    /// </summary>
    const string Level = "press Play\npress Select\npress Level1\npress LvlStart\n";
    /// <summary>
    /// Holds the front collider once and the back collider for 43 stays in the levelend trigger,
    /// then runs 110 frames so the complete panel has time to open.
    /// </summary>
    const string Park = "trigger levelend stay FrontCollider\ntrigger levelend stay BackCollider 42\nframes 110\n";
    readonly Game game = new Game();

    /// <summary>
    /// GameObject.Find skips inactive objects, so this is true only while an object of that name is
    /// active.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    static Slider Health => GameObject.Find("Slider").GetComponent<Slider>();

    [Fact]
    public void ParkingCompletesTheLevelWithTimeCoinsStarsAndTheNextLevel()
    {
        // No collisions, so the full 10000 coins and three stars are earned and level 2 is
        // unlocked.
        string output = game.Run(Level + "frames 100\n" + Park + "show");

        Assert.Contains("CmpTime: \"Completion Time : 0:0:2\"", output);
        Assert.Contains("CoinsEarned: \"Coins Earned : 10000\"", output);
        Assert.Contains("TotalCoins: \"Total Coins  : 10000\"", output);
        Assert.Contains("LvlComplete: animator Open", output);
        Assert.Contains("Star3: image", output);
        Assert.DoesNotContain("gui texture steering", output);
        Assert.Equal(10000, PlayerPrefs.GetInt("bus1dub_lvl0score"));
        Assert.Equal(2, PlayerPrefs.GetInt(gameprefs.bus1UnlockedLevelMode0));
        Assert.Equal(3, BusMovement.camViewValue);
        Assert.False(Shown("controls"));
        Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic);

        // More stays after completion leave the unlock at 2, so the completion work runs only
        // once.
        game.More("trigger levelend stay BackCollider 50");
        Assert.Equal(2, PlayerPrefs.GetInt(gameprefs.bus1UnlockedLevelMode0));
    }

    [Fact]
    public void BayCountStartsAgainWhenAColliderLeaves()
    {
        // Here 30 means 31 back stays. After the exit the count starts again: 42 stays are not
        // enough, and the single stay below makes 43, which completes the level.
        game.Run(Level + "trigger levelend stay FrontCollider\ntrigger levelend stay BackCollider 30\ntrigger levelend exit BackCollider\ntrigger levelend stay BackCollider 41");
        Assert.False(BusMovement.isLevelCompleted);
        game.More("trigger levelend stay BackCollider");
        Assert.True(BusMovement.isLevelCompleted);
    }

    [Theory]
    [InlineData(100, 9500, 3)]
    [InlineData(300, 8500, 2)]
    [InlineData(700, 6500, 1)]
    public void CoinsComeFromTheHealthSliderAndGiveTheStars(int contacts, int coins, int stars)
    {
        // The command gets contacts minus one because its number counts added repeats. The rows
        // fit coins = 10000 - 5 × contacts: 100 contacts give 9500 and three stars, 300 give 8500
        // and two, and 700 give 6500 and one.
        game.Run(Level + $"collide Obstacle {contacts - 1}\n" + Park);
        Assert.Equal(coins, LevelCmptd.currentLevelScore);
        Assert.Equal(stars, new[] { "Star1", "Star2", "Star3" }.Count(s => Game.Find<Image>(s).enabled));
    }

    [Fact]
    public void BestScoreIsKeptAndTheTotalIsAllScoresLessTheCoinsSpent()
    {
        // The saved state is a best of 9800 on this level, 3000 on another bus and mode, 1000
        // coins already spent and level 5 unlocked.
        game.Saved(("bus1dub_lvl0score", 9800), ("bus2chi_lvl5score", 3000), ("UsedScore", 1000), (gameprefs.bus1UnlockedLevelMode0, 5));

        // 100 contacts earn 9500, which is below the saved 9800, so the best stays. The total is
        // 9800 + 3000 - 1000 = 11800, and the unlock is not lowered to 2.
        game.Run(Level + "collide Obstacle 99\n" + Park);

        Assert.Equal(9800, LevelCmptd.currentLevelScore);
        Assert.Equal(9800, PlayerPrefs.GetInt("bus1dub_lvl0score"));
        Assert.Equal(11800, PlayerPrefs.GetInt("Score"));
        Assert.Equal(5, PlayerPrefs.GetInt(gameprefs.bus1UnlockedLevelMode0));

        // the score is kept under the selected bus
        game.Saved((gameprefs.bus2Bought, "true"), ("bus2Buy", 1), ("bus1dub_lvl0score", 9800));
        // Bus 2 is bought and chosen with RightArrow, so the clean 10000 run is kept under the
        // bus2 key and bus 1's 9800 is untouched.
        game.Run("press Play\npress RightArrow\npress Select\npress Level1\npress LvlStart\n" + Park);
        Assert.Equal(10000, PlayerPrefs.GetInt("bus2dub_lvl0score"));
        Assert.Equal(9800, PlayerPrefs.GetInt("bus1dub_lvl0score"));
    }

    [Fact]
    public void LevelCompleteButtonsGoToTheNextLevelReplayOrHome()
    {
        game.Run(Level + Park + "press BtnNext");
        Assert.Equal("dub_lvl2", Application.loadedLevelName);
        game.Run(Level + Park + "press BtnReplay");
        Assert.Equal("dub_lvl1", Application.loadedLevelName);
        // The count includes the opening menu load, so the menu, the level and the replay make
        // three.
        Assert.Equal(3, Engine.loads);
        game.Run(Level + Park + "press BtnHome");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void NextButtonIsHiddenOnLevelTwenty()
    {
        // Level 20 is unlocked. It sits on the second board, which BoardRight brings into view.
        game.Saved((gameprefs.bus1UnlockedLevelMode0, 20));
        game.Run("press Play\npress Select\npress BoardRight\npress Level20\npress LvlStart\n" + Park);
        Assert.False(Shown("BtnNext"));
        Assert.True(Shown("BtnReplay"));
    }

    [Fact]
    public void CrashAtOneFailsTheLevelStopsTimeAndTheBus()
    {
        // After BUS1_N enters the aitrigger, 991 obstacle contacts end the level with the crash
        // message and not the time-up one.
        string output = game.Run(Level + "trigger aitrigger enter BUS1_N\ncollide Obstacle 990\nframes 15\nshow");

        Assert.True(Game.Find<Text>("BusCrashed").enabled);
        Assert.False(Game.Find<Text>("TimeUp").enabled);
        Assert.Contains("LvlFail: animator Open", output);
        Assert.Contains("lvlfailsound: playing lvlfailsound", output);
        Assert.DoesNotContain("gui texture steering", output);
        Assert.False(Shown("PauseBtn") || Shown("Slider") || Shown("controls"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, PlayerPrefs.GetInt("LvlFail"));

        // Replay reloads level 1 and sets both the time scale and LvlFail back to their running
        // values.
        game.More("press Replay");
        Assert.Equal("dub_lvl1", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("LvlFail"));
        // A contact with AI also fails the level, and Home on the fail panel goes to menu with
        // time running again.
        game.Run(Level + "collide AI 990\nframes 15\npress Home");
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FailStartsOnceAndTerrainFailsOnlyBelowOne()
    {
        game.Run(Level);
        // With the slider just above one, the first contact starts the fail, and the five contacts
        // that follow must not start it again.
        Health.value = 1.05f;
        game.More("collide Obstacle 5\nframes 15");
        Assert.True(Game.Find<Text>("BusCrashed").enabled);
        Assert.False(GameObject.Find("DisplayLevelNo").transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("LvlFail"));
        Assert.Equal(0, Time.timeScale);

        game.Run(Level);
        // From 1.1, one terrain contact leaves the level running and a second fails it, without
        // the crash text that obstacle fails show.
        Health.value = 1.1f;
        game.More("collide terraincol\nframes 15");
        Assert.False(BusMovement.isLevelFail);
        game.More("collide terraincol\nframes 15");
        Assert.True(BusMovement.isLevelFail);
        Assert.False(Game.Find<Text>("BusCrashed").enabled);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void EarlierHudNarrowsTheHealthBarAndShowsTheLevelfailScreen()
    {
        game.Run("scene oldhud_lvl\npress LvlStart\ncollide Obstacle 9\ncollide terraincol 1\ncollide Untagged");
        // Ten obstacle contacts at 0.102, two terrain contacts at 0.025 and one untagged contact
        // at 0.002 leave 98.928.
        Assert.Equal(100 - 10 * 0.102f - 2 * 0.025f - 0.002f, BusMovement.health, 3);
        // The bar width scales health by 210/105, so 98.928 gives about 197.86 pixels.
        Assert.Equal(BusMovement.health * 210 / 105, Game.Find<GUITexture>("healthbar").pixelInset.width, 2);

        // 971 more obstacle contacts cost about 99.04, which is more than the health left, so the
        // levelfail screen opens.
        string output = game.More("collide Obstacle 970\nframes 120\nshow");
        Assert.True(Game.Find<levelfail>("levelfail").enabled);
        Assert.Contains("BusCrashed: texture", output);
        Assert.DoesNotContain("TimeUp: texture", output);
        Assert.Contains("home_lvlf: texture (448, 216, 100, 80)", output);
        Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic);
        // The point 490 250 lies inside the home_lvlf rect, which spans x 448 to 548 and y 216 to
        // 296.
        game.More("tap 490 250");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void EarlierHudReplayLoadsTheLevelAgain()
    {
        // 976 contacts cost about 99.55 and leave under one. 750 250 is the replay spot; after the
        // reload, health is 100 again and the bus has its BusCollide.
        game.Run("scene oldhud_lvl\npress LvlStart\ncollide Obstacle 975\nframes 120\ntap 750 250\nframes 70");
        Assert.Equal("dub_lvl1", Application.loadedLevelName);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player").GetComponent<BusCollide>());
        Assert.Equal(100, BusMovement.health);
    }

    [Fact]
    public void EarlierHudFirstContactBelowOneStopsTheBus()
    {
        game.Run("scene oldhud_lvl\npress LvlStart");
        // One obstacle contact takes 1.05 down to 0.948, which is below one, so the first contact
        // already stops the bus.
        BusMovement.health = 1.05f;
        game.More("collide Obstacle\nframes 60");
        Assert.True(BusMovement.isLevelFail);
        Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Game.Find<levelfail>("levelfail").enabled);
    }
}
