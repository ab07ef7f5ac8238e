/*
 * Walks the bus, mode and level choosers through scripted presses and taps and checks what each
 * one saves: coins spent, the bought and selected bus, the mode and its scene prefix, unlocked
 * levels and stars. The first half drives the uGUI panels of the menu scene. The second half
 * drives the bussel, modesel and levelsel scenes, which draw GUITextures and GUI labels and pass
 * control by setting gamestatics.nextMenu. Values given to game.Saved are in PlayerPrefs before
 * the next run starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Bus, mode and level selection, in the menu and in the older
/// bussel, modesel and levelsel scenes.</summary>
public class SelectionTests
{
    readonly Game game = new Game();

    /// <summary>
    /// GameObject.Find returns only active objects, so this is false for a hidden button.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Checks the Image component, which can be off while its object stays active.
    /// </summary>
    static bool ImageOn(string name) => Game.Find<Image>(name).enabled;

    [Fact]
    public void BusSelectionBuysWithEnoughCoinsAndSelectsTheBus()
    {
        // Score holds the coins on hand and UsedScore the coins spent so far.
        game.Saved(("Score", 100000), ("UsedScore", 5000));

        // Bus 2 costs 30000. Buying it takes Score from 100000 to 70000 and UsedScore from 5000 to
        // 35000, and Select then saves it as bus 2 and BUS2_N and opens the level panel.
        string output = game.Run("press Play\npress RightArrow\nshow\npress Buy2\npress Select");

        Assert.Contains("CoinsCount: \"100000\"", output);
        Assert.Contains("BusDescrp: \"30000\"", output);
        Assert.Equal(70000, PlayerPrefs.GetInt("Score"));
        Assert.Equal(35000, PlayerPrefs.GetInt("UsedScore"));
        Assert.Equal("true", PlayerPrefs.GetString(gameprefs.bus2Bought));
        Assert.Equal(2, PlayerPrefs.GetInt("BusSelected"));
        Assert.Equal("BUS2_N", PlayerPrefs.GetString("selectedbus"));
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.False(Shown("BusSelectionPanel"));
    }

    [Fact]
    public void BusSelectionWithTooFewCoinsBuysNothing()
    {
        // One coin short of bus 2's 30000 price.
        game.Saved(("Score", 29999));

        game.Run("press Play\npress RightArrow\npress Buy2");

        Assert.Equal(29999, PlayerPrefs.GetInt("Score"));
        Assert.Equal("false", PlayerPrefs.GetString(gameprefs.bus2Bought));
        Assert.False(Shown("Select"));
        // The lock, coin and buy images stay on, and no Select button appears.
        Assert.True(ImageOn("Lock") && ImageOn("CoinImage") && ImageOn("Buy2"));
    }

    [Fact]
    public void BusSelectionArrowsStopAtTheEndsAndShowEachPriceAndStats()
    {
        string output = game.Run("press Play");
        // Bus 1 is the first bus, so the left arrow starts hidden.
        Assert.False(Shown("LeftArrow"));
        string[] prices = { "30000", "60000", "100000", "150000" };
        float[] accel = { 0.6f, 0.7f, 0.8f, 0.9f };
        for (int bus = 2; bus <= 5; bus++)
        {
            // RightArrow is called on the panel directly, stepping from bus 1 to bus 5. Each step
            // shows that bus's price and sets the acceleration bar's x scale.
            FlightSelection fs = Game.Find<FlightSelection>("BusSelectionPanel");
            fs.RightArrow();
            Assert.Equal(prices[bus - 2], Game.Find<Text>("BusDescrp").text);
            Assert.Equal(accel[bus - 2], fs._acceler.transform.localScale.x);
            Assert.True(ImageOn("Buy" + bus));
        }
        // Four presses reach bus 5, the last bus, where the right arrow is hidden, so the fifth
        // press has no button to hit.
        game.Run("press Play\npress RightArrow\npress RightArrow\npress RightArrow\npress RightArrow\npress RightArrow");
        Assert.False(Shown("RightArrow"));
        game.Run("press Play\nkey Escape");
        Assert.Equal("menu", Application.loadedLevelName);
        // Two loads: the opening menu and the one that Escape makes.
        Assert.Equal(2, Engine.loads);
    }

    [Fact]
    public void ModeButtonsSaveTheModeAndTheArrowPosition()
    {
        // One step right, then Mediummode, saves chi_lvl and mode 1, records 1 under bus 1's mode
        // key and turns the Easymode image off.
        game.Run("press Play\npress Select\npress Mediummode\npress ModeRight\npress Mediummode");
        Assert.Equal("chi_lvl", PlayerPrefs.GetString("modeselected"));
        Assert.Equal(1, gamestatics.modeSelected);
        Assert.Equal(1, PlayerPrefs.GetInt(gameprefs.bus1UnlockedMode));
        Assert.False(ImageOn("Easymode"));

        // Two steps reach Hard, the last mode, so ModeRight is off and lon_lvl with mode 2 is
        // saved.
        game.Run("press Play\npress Select\npress ModeRight\npress ModeRight\npress Hardmode");
        Assert.Equal("lon_lvl", PlayerPrefs.GetString("modeselected"));
        Assert.Equal(2, gamestatics.modeSelected);
        Assert.Equal(2, PlayerPrefs.GetInt(gameprefs.bus1UnlockedMode));
        Assert.False(ImageOn("ModeRight"));
    }

    [Theory]
    [InlineData("", "dub_lvl1")]
    [InlineData("press ModeRight\npress Mediummode\n", "chi_lvl1")]
    [InlineData("press ModeRight\npress ModeRight\npress Hardmode\n", "lon_lvl1")]
    public void LevelPressLoadsTheLevelOfTheMode(string mode, string scene)
    {
        // Each mode's prefix plus the level number names the scene, giving dub_lvl1, chi_lvl1 and
        // lon_lvl1.
        string output = game.Run("press Play\npress Select\n" + mode + "press Level1");
        Assert.Contains("scene " + scene, output);
    }

    [Fact]
    public void LevelBoardsOpenLevelsAndShowStarsFromTheSavedScores()
    {
        // Score keys count levels from zero, so lvl0 is Level1. Its 9000 gives three stars, 6500
        // gives two, 2 gives one, and Level4 with no score gives none; four levels are unlocked.
        game.Saved(("bus1UnlockedLevelMode0", 4), ("bus1dub_lvl0score", 9000), ("bus1dub_lvl1score", 6500), ("bus1dub_lvl2score", 2));

        // BoardRight moves the boards by 1280: Board2 ends at 0 and Board1 at -1280, and only the
        // left board arrow stays on.
        game.Run("press Play\npress Select\npress BoardRight\nframes 30");

        int[] stars = { 3, 2, 1, 0 };
        for (int level = 1; level <= 4; level++)
        {
            Transform button = GameObject.Find("Level" + level).transform;
            Assert.True(button.GetComponent<Button>().enabled);
            Assert.False(ImageOn("Lock" + level));
            Assert.Equal(stars[level - 1], Enumerable.Range(0, 3).Count(s => button.GetChild(s).GetComponent<Image>().enabled));
        }
        // Level5 is the first locked level: its button is disabled, its lock is shown and its
        // number is hidden or absent.
        Assert.False(Game.Find<Button>("Level5").enabled);
        Assert.True(ImageOn("Lock5"));
        Assert.False(Game.Find<Text>("Number", "Level5")?.enabled ?? false);
        Assert.Equal(0, GameObject.Find("Board2").transform.position.x);
        Assert.Equal(-1280, GameObject.Find("Board1").transform.position.x);
        Assert.True(ImageOn("BoardLeft") && !ImageOn("BoardRight"));
        Assert.Contains("press Level5: the button is disabled", game.Run("press Play\npress Select\npress Level5"));

        // Stars come from the selected bus's keys. With bus 2 chosen, its 9000 on Level1 shows the
        // third star even though bus 1's score is 0.
        game.Saved((gameprefs.bus2Bought, "true"), ("bus2Buy", 1), ("bus1dub_lvl0score", 0), ("bus2dub_lvl0score", 9000));
        game.Run("press Play\npress RightArrow\npress Select");
        Assert.True(Game.Find<Image>("Star3", "Level1").enabled);
    }

    [Fact]
    public void LevelBoardsOpenAllTwentyOnceLevelTwentyIsDone()
    {
        // An unlock value of 21 marks level 20 as done, and that opens level 20 as well.
        game.Saved(("bus1UnlockedLevelMode0", 21));

        game.Run("press Play\npress Select");

        Assert.True(Game.Find<Button>("Level20").enabled);
        Assert.False(ImageOn("Lock20"));
    }

    [Fact]
    public void ClickCountLetsOnePressThroughAndEscapeGoesToSceneOne()
    {
        game.Run("press Play\npress Select");
        LevelSelection_UI ls = LevelSelection_UI.Instance;
        // Only the first of the two calls takes effect: index 1 sets level 2, and the following
        // index 0 changes nothing.
        ls.levelSelect(1);
        ls.levelSelect(0);
        Assert.Equal(2, gamestatics.currentLoadedLevel);

        // Escape from level selection loads the bussel scene, not the menu.
        game.Run("press Play\npress Select\nkey Escape");
        Assert.Equal("bussel", Application.loadedLevelName);
    }

    [Fact]
    public void BusselBuysAndSelectsByTaps()
    {
        game.Saved(("Score", 40000));

        // The tap at 1166 364 moves to bus 2 and 1020 520 buys it, taking 40000 down to 10000. The
        // tap at 500 200 then selects the bus and sets nextMenu to modesel.
        string output = game.Run("scene bussel\nframes 30\ntap 1166 364\nframes 90\nshow\ntap 1020 520\ntap 500 200");

        Assert.Contains("gui label \"Coins : 40000\"", output);
        Assert.Contains("gui label \"Spend 30000 Coins to buy \"", output);
        Assert.Contains("innerbox(Clone)", output);
        Assert.Equal(10000, PlayerPrefs.GetInt("Score"));
        Assert.Equal(30000, PlayerPrefs.GetInt("UsedScore"));
        Assert.Equal("true", PlayerPrefs.GetString(gameprefs.bus2Bought));
        Assert.Equal(2, PlayerPrefs.GetInt("BusSelected"));
        Assert.Equal("BUS2_N", PlayerPrefs.GetString("selectedbus"));
        Assert.Equal(GameMenus.modesel, gamestatics.nextMenu);

        // a bought bus hides its Buy box, and a tap on that spot buys nothing
        game.Saved(("Score", 40000), (gameprefs.bus2Bought, "true"));
        game.Run("scene bussel\nframes 30\ntap 1166 364\nframes 90\ntap 1020 520");
        Assert.Equal(40000, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void BusselWithTooFewCoinsSendsToTheShopAndBackGoesToTheMenu()
    {
        // Without saved coins, the Buy spot shows the gain message and sets nextMenu to shop
        // instead of buying.
        string output = game.Run("scene bussel\nframes 30\ntap 1166 364\nframes 90\nshow\ntap 1020 520");
        Assert.Contains("gui label \"Gain 30000 Coins to UnLock\"", output);
        Assert.Equal(GameMenus.shop, gamestatics.nextMenu);
        Assert.Equal("false", PlayerPrefs.GetString(gameprefs.bus2Bought));

        // 70 660 is the back box here too.
        game.Run("scene bussel\ntap 70 660");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void ModeselArrowsShowOneModeAndATapSavesIt()
    {
        // The arrow at 1166 364 moves from easy to medium, so only mediummode is drawn. The tap at
        // 600 300 saves that mode and sets nextMenu to levelsel.
        string output = game.Run("scene modesel\ntap 1166 364\nshow\ntap 600 300");

        Assert.Contains("mediummode: texture", output);
        Assert.DoesNotContain("easymode: texture", output);
        Assert.Equal("chi_lvl", PlayerPrefs.GetString("modeselected"));
        Assert.Equal(1, gamestatics.modeSelected);
        Assert.Equal(GameMenus.levelsel, gamestatics.nextMenu);
    }

    [Fact]
    public void LevelselShowsLocksAndStarsAndATapLoadsAnOpenLevel()
    {
        // Twelve levels are unlocked for bus 1, with scores for levels 1, 2 and 12 under
        // zero-based keys.
        game.Saved(("bus1UnlockedLevelMode0", 12), ("BusSelected", 1), ("bus1dub_lvl0score", 9000), ("bus1dub_lvl1score", 7000), ("bus1dub_lvl11score", 3000));

        // After the tap at 1192 328, level 12 is drawn without a lock and level 13 with one.
        string output = game.Run("scene bussel\ntap 500 200\nscene levelsel\nframes 30\ntap 1192 328\nframes 60\nshow");

        Assert.Contains("level12: texture (358, 396", output);
        Assert.DoesNotContain("lock12:", output);
        Assert.Contains("lock13: texture", output);
        Assert.Contains("highlight: texture (653, 68", output);
        GUITexture[] two = GameObject.Find("starsfull2").GetComponentsInChildren<GUITexture>();
        GUITexture[] twoHalf = GameObject.Find("starshalf2").GetComponentsInChildren<GUITexture>();
        // 7000 on level 2 gives two full stars and a half third star, while 9000 on level 1 gives
        // all three full.
        Assert.Equal(new[] { true, true, false }, two.Select(t => t.enabled));
        Assert.Equal(new[] { false, false, true }, twoHalf.Select(t => t.enabled));
        Assert.All(GameObject.Find("starsfull1").GetComponentsInChildren<GUITexture>(), t => Assert.True(t.enabled));

        // 200 440 is the level 1 spot and loads dub_lvl1.
        game.Run("scene bussel\ntap 500 200\nscene levelsel\nframes 30\ntap 200 440");
        Assert.Equal("dub_lvl1", Application.loadedLevelName);
        // In this run, which skips the bussel step, the tap at 400 440 neither shows Loading nor
        // leaves levelsel.
        game.Run("scene levelsel\nframes 30\ntap 400 440");
        Assert.False(ImageOn("Loading"));
        Assert.Equal("levelsel", Application.loadedLevelName);
        // The back box sets nextMenu to modesel.
        game.Run("scene levelsel\ntap 70 660");
        Assert.Equal(GameMenus.modesel, gamestatics.nextMenu);
    }
}
