/*
 * Drives the game through command scripts given to Game.Run and Game.More, then checks the menu's
 * panels, sounds and scene loads, and the values in PlayerPrefs and gamestatics. Each script line
 * is a command such as press, key, tap, scene or frames, and show adds the current objects to the
 * returned text that the asserts search. PlayerPrefs values carry from one Run to the next, so a
 * later run starts from what an earlier one saved; the settings and exit checks rely on this.
 */
using UnityEngine;
using Xunit;

/// <summary>The menu's settings, exit, buttons and debug keys, and the options, help and shop
/// screens.</summary>
public class MenuTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test method gets its own Game and
    /// uses it for all of its Run and More calls.
    /// </summary>
    readonly Game game = new Game();

    [Fact]
    public void SettingsTogglesSwapTheirButtonsAndWriteTheirValues()
    {
        // MusicOn, SoundOn and SteerOn are the buttons shown while music, sound and steering are
        // on. Pressing each turns its setting off and shows the opposite button, so steering off
        // becomes tilt and controlmode 2.
        string output = game.Run("press Settings\npress MusicOn\npress SoundOn\npress SteerOn\nshow");

        Assert.Contains("MusicOff: button", output);
        Assert.Contains("SoundOff: button", output);
        Assert.Contains("TiltOn: button", output);
        // Only the text after the last Play button dump is searched, so a menu music line printed
        // before the toggles does not count.
        Assert.DoesNotContain("playing BGMusic_Menu", output.Substring(output.LastIndexOf("Play: button")));
        Assert.Equal("false", PlayerPrefs.GetString("isMusicOn"));
        Assert.Equal("false", PlayerPrefs.GetString("isSoundOn"));
        Assert.Equal(2, PlayerPrefs.GetInt("controlmode"));
        Assert.False(gamestatics.isMusicOn || gamestatics.isSoundOn);

        // This run starts from the saved off state, which is why MusicOff and TiltOn are there to
        // press. Music back on restarts BGMusic_Menu, and tilt back to steering gives controlmode
        // 1.
        output = game.Run("press Settings\npress MusicOff\npress TiltOn\npress CloseButton\nshow");

        Assert.Contains("BGMusic_Menu: playing BGMusic_Menu", output);
        Assert.Equal("true", PlayerPrefs.GetString("isMusicOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("controlmode"));
        Assert.DoesNotContain("MusicOn: button", output);
    }

    [Fact]
    public void ToggleWhoseButtonIsHiddenDoesNothing()
    {
        // One frame brings up the menu, so menu.instance is set before its handlers are called
        // directly.
        game.Run("frames 1");
        // The settings panel is closed, so the MusicOn button is hidden and the call leaves music
        // on.
        menu.instance.MusicOn();
        Assert.True(gamestatics.isMusicOn);

        game.More("press Settings");
        // Music and steering are on here, so MusicOff, SteerOff and TiltOn are the hidden buttons,
        // and none of these calls changes a value.
        menu.instance.MusicOff();
        menu.instance.SteerOff();
        menu.instance.TiltOn();
        Assert.True(gamestatics.isMusicOn);
        Assert.Equal(1, PlayerPrefs.GetInt("controlmode"));
        Assert.True(menu.instance.steerOn.gameObject.activeSelf);
    }

    [Fact]
    public void EscapeClosesSettingsThenOpensTheExitPanelWhoseYesQuitsAndKeepsTheValues()
    {
        // The first Escape only closes the open settings panel. The exit panel stays hidden until
        // a second Escape.
        game.Run("press Settings\nkey Escape");
        Assert.False(menu.instance._settingPanel.activeSelf);
        Assert.False(menu.instance.exitBtn_ui.activeSelf);

        game.More("key Escape");
        Assert.True(menu.instance.exitBtn_ui.activeSelf);
        game.More("press NO");
        Assert.False(menu.instance.exitBtn_ui.activeSelf);

        // Unity saves PlayerPrefs on quit
        Assert.Contains("Application.Quit", game.More("press Settings\npress MusicOn\nkey Escape\nkey Escape\npress Yes"));
        // The value turned off just before quitting is still saved, and the next run shows the
        // MusicOff button for it.
        Assert.Equal("false", PlayerPrefs.GetString("isMusicOn"));
        game.Run("frames 1");
        Assert.True(menu.instance.musicOff.gameObject.activeSelf);
    }

    [Fact]
    public void OptionLoadsOptionsHelpSoundsAndMoreGamesOpensTheStore()
    {
        // The thirty frames let the help panel move. After MoreGames, its button is back at the
        // helpbut_Exit position.
        string output = game.Run("press Help\nframes 30\npress MoreGames\nshow");
        Assert.Equal(menu.instance.helpbut_Exit, (Vector2)menu.instance.helpBtn_ui.anchoredPosition);
        // The output of both calls is joined, so the sound, store link and scene checks see the
        // whole session.
        output += game.More("press Option");

        Assert.Contains("ButtonSound: playing ButtonSound", output);
        Assert.Contains("OpenURL market://search?q=pub:Sample%20Studio", output);
        Assert.Equal("options", Application.loadedLevelName);
    }

    [Fact]
    public void DebugKeysUnlockTheNextBusAndWipeTheProgress()
    {
        // T marks the next unbought bus as bought, starting from bus 2.
        game.Run("key T");
        Assert.Equal("true", PlayerPrefs.GetString(gameprefs.bus2Bought));
        Assert.Equal(1, PlayerPrefs.GetInt("bus2Buy"));
        // With bus 2 already bought by the first T and bus 3 saved as bought, the second T goes on
        // to bus 4.
        game.Saved((gameprefs.bus3Bought, "true"));
        game.Run("key T");
        Assert.Equal("true", PlayerPrefs.GetString(gameprefs.bus4Bought));

        // R deletes the saved progress. The unlocked-level key is gone, and the next run prints
        // its first-time message.
        game.Run("key R");
        Assert.False(PlayerPrefs.HasKey(gameprefs.bus1UnlockedLevelMode0));
        Assert.Contains("first time", game.Run("frames 1"));
    }

    [Fact]
    public void OptionsBoxesSwitchAndSaveAndBackGoesToTheMenu()
    {
        // In the options scene, taps at x 750 and y 460, 350 and 245 turn music, sound and
        // steering off, and steering off shows the tilt box as on.
        string output = game.Run("scene options\ntap 750 460\ntap 750 350\ntap 750 245\nshow");

        Assert.Contains("musicboxoff:", output);
        Assert.Contains("soundboxoff:", output);
        Assert.Contains("steeroff:", output);
        Assert.Contains("tilton:", output);
        Assert.Contains("gui label \"Options\"", output);
        Assert.Equal("false", PlayerPrefs.GetString("isMusicOn"));
        Assert.Equal(2, PlayerPrefs.GetInt("controlmode"));

        // The tap at y 135 switches tilt back to steering (controlmode 1), the box at 940 460
        // turns music on, and 70 660 is the back box that loads menu.
        game.Run("scene options\ntap 750 135\ntap 940 460\ntap 70 660");
        Assert.Equal(1, PlayerPrefs.GetInt("controlmode"));
        Assert.Equal("true", PlayerPrefs.GetString("isMusicOn"));
        Assert.Equal("menu", Application.loadedLevelName);
        // These mouse down and up pairs on the two music boxes end with music on.
        game.Run("scene options\nmouse 750 460 down\nmouse 750 460 up\nmouse 940 460 down\nmouse 940 460 up");
        Assert.Equal("true", PlayerPrefs.GetString("isMusicOn"));
        game.Run("scene options\nkey Escape");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void HelpBackBoxAndBackKeyGoToTheMenu()
    {
        // The same 70 660 back box as in options returns to the menu.
        game.Run("scene help\ntap 70 660");
        Assert.Equal("menu", Application.loadedLevelName);
        game.Run("scene help\nkey Escape");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void ShopBackBoxSetsBusselAndTheSceneStays()
    {
        // The shop's back box loads no scene. It sets nextMenu to bussel and plays the back sound,
        // and two frames later the scene is still shop.
        string output = game.Run("scene shop\ntap 70 660\nframes 2\nshow");

        Assert.Equal(GameMenus.bussel, gamestatics.nextMenu);
        Assert.Equal("shop", Application.loadedLevelName);
        Assert.Contains("BackButtonSound: playing BackButtonSound", output);
    }
}
