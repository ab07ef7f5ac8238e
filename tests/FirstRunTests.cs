using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The first run from the host writes every default once; a later run restores them.</summary>
public class FirstRunTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from its own Game.
    /// </summary>
    readonly Game game = new Game();

    [Fact]
    public void FirstRunWritesEveryDefaultOnceAndPlaysTheMenuMusic()
    {
        string output = game.Run("show");

        // No saved values yet, so this run must take the first-run path and start the menu music.
        Assert.Contains("playing the player for first time", output);
        Assert.Contains("BGMusic_Menu: playing BGMusic_Menu", output);
        for (int b = 1; b <= 5; b++)
        {
            // Every bus starts with one unlocked level in each of its three modes.
            for (int m = 0; m < 3; m++) Assert.Equal(1, PlayerPrefs.GetInt($"bus{b}UnlockedLevelMode{m}"));
            // Only bus 1 starts bought.
            Assert.Equal(b == 1 ? "true" : "false", PlayerPrefs.GetString($"bus{b}Bought"));
            if (b > 1) Assert.Equal("false", PlayerPrefs.GetString($"bus{b}Unlocked"));
            Assert.True(PlayerPrefs.HasKey($"bus{b}UnlockedMode"));
        }
        // 5 buses × 3 cities × 20 levels (lvl0 to lvl19) gives 300 score keys, and each is written
        // once with 0.
        var scores = PlayerPrefs.All.Where(p => Regex.IsMatch(p.Key, "^bus[1-5](dub|chi|lon)_lvl([0-9]|1[0-9])score$")).ToList();
        Assert.Equal(300, scores.Count);
        Assert.All(scores, p => Assert.Equal(0, p.Value));
        Assert.Equal(1, PlayerPrefs.GetInt("controlmode"));
        Assert.True(PlayerPrefs.HasKey("Score") && PlayerPrefs.HasKey("UsedScore"));
        Assert.Equal("BUS1_N", PlayerPrefs.GetString("selectedbus"));
        Assert.Equal("dub_lvl", PlayerPrefs.GetString("modeselected"));
        Assert.Equal("true", PlayerPrefs.GetString("isMusicOn"));
        Assert.Equal("true", PlayerPrefs.GetString("isSoundOn"));
        // controlmode 1 is steer mode, so the tilt button stays hidden.
        Assert.False(menu.instance.tiltOn.gameObject.activeSelf);
    }

    [Fact]
    public void LaterRunRestoresMusicSoundAndControlButtonsFromTheSavedValues()
    {
        // Saved values mean this is not a first run, and music off means the menu music must not
        // start.
        game.Saved(("isMusicOn", "false"), ("isSoundOn", "false"), ("controlmode", 2));

        string output = game.Run("show");

        Assert.DoesNotContain("first time", output);
        Assert.DoesNotContain("playing BGMusic_Menu", output);
        Assert.True(menu.instance.musicOff.gameObject.activeSelf && !menu.instance.musicOn.gameObject.activeSelf);
        Assert.True(menu.instance.soundOff.gameObject.activeSelf && !menu.instance.soundOn.gameObject.activeSelf);
        // controlmode 2 must show tiltOn and steerOff and hide the other two buttons.
        Assert.True(menu.instance.tiltOn.gameObject.activeSelf && !menu.instance.steerOn.gameObject.activeSelf);
        Assert.True(menu.instance.steerOff.gameObject.activeSelf && !menu.instance.tiltOff.gameObject.activeSelf);
        Assert.False(gamestatics.isMusicOn || gamestatics.isSoundOn);
    }
}

/// <summary>The host's build list: every scene opens without an error.</summary>
public class SceneListTests
{
    readonly Game game = new Game();

    [Fact]
    public void EverySceneOfTheListOpensWithoutAnError()
    {
        foreach (var (name, _) in Scenes.List())
        {
            // Two frames let start-up and the first updates run, so any error they log shows in
            // the output.
            string output = game.Run($"scene {name}\nframes 2\nshow");
            Assert.DoesNotContain("ERROR", output);
            // Also checks that the load actually switched to the named scene.
            Assert.Equal(name, Application.loadedLevelName);
        }
    }
}
