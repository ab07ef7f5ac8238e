/*
 * Runs the main menu scene: persisted settings, panel switching and button sounds. Start sets the
 * static instance. On first launch, detected by a missing unlock key, it writes defaults for every
 * bus, mode and level score into PlayerPrefs. Otherwise it restores the music, sound and control
 * toggles from the saved prefs. Public handlers, wired to UI buttons, play the click sound and
 * show or hide the bus-selection, settings and exit panels. The settings toggles come in button
 * pairs: only the visible button of a pair acts, swaps the pair, and writes the new state to
 * gamestatics and PlayerPrefs. Update forwards every frame to gamestatics.Update and handles the
 * Escape key.
 */
using UnityEngine;
using UnityEngine.UI;

public class menu : MonoBehaviour {
    GUITexture playBtn;
    GUITexture optionsBtn;
    GUITexture helpBtn; 
    GameObject bgmusic;
    GameObject btnsound;
    GUITexture exitConfScreen; 
    GUITexture yesBtn;
    GUITexture noBtn;
    GUITexture panelBg;

    Vector3 playBtnPos = new Vector3(0.55f, 0.6f,2.0f);
    Vector3 optionsBtnPos = new Vector3(0.59f, 0.39f,2.0f);
    Vector3 helpBtnPos = new Vector3(0.64f, 0.18f,2.0f);

    public static GUISkin uiskin;

    public RectTransform playBtn_ui;
    public RectTransform optionsBtn_ui; 
    public RectTransform helpBtn_ui; 
    public RectTransform yesBtn_ui;
    public RectTransform noBtn_ui;
   
    public GameObject exitBtn_ui;

    public Vector2 playbut_targetPosition;
    public Vector2 playbut_exit;
    public Vector2 optionbut_targetPosition;
    public Vector2 optionbut_Exit;
    public Vector2 helpbut_targetPosition;
    public Vector2 helpbut_Exit;

    /// <summary>
    /// Gates the three tween methods; nothing in this class changes it from true.
    /// </summary>
    bool _tweenAction = true;

    Image _loading;    
    public GameObject _levelSelection;
    public GameObject _busSelectionPanel;
    public GameObject _busSelection;
    public GameObject _settingPanel;
    public Button musicOn;
    public Button musicOff;
    public Button soundOff;
    public Button soundOn;
    public Button steerOff;
    public Button steerOn;
    public Button tiltOff;
    public Button tiltOn;
    /// <summary>
    /// Checked by every toggle handler, but this class only ever assigns it false, so each check
    /// passes whenever that button's own object is active.
    /// </summary>
    bool clicked;

    public GameObject _hudbarObj;

    /// <summary>
    /// Assigned in Start, so it is null for any caller that runs before this menu's Start.
    /// </summary>
    public static menu instance;

    void Start() {
		instance = this;

        Input.multiTouchEnabled = true;

        bgmusic = GameObject.Find("BGMusic_Menu");
        btnsound = GameObject.Find("ButtonSound");
        // A missing bus1UnlockedLevelMode0 key marks a first launch. That key is written below, so
        // this branch runs once per install unless prefs are cleared.
        if(!PlayerPrefs.HasKey(gameprefs.bus1UnlockedLevelMode0)) {
            print("playing the player for first time ");
            PlayerPrefs.SetInt(gameprefs.bus1UnlockedLevelMode0, 1);
            PlayerPrefs.SetInt(gameprefs.bus1UnlockedLevelMode1, 1);
            PlayerPrefs.SetInt(gameprefs.bus1UnlockedLevelMode2, 1);
            PlayerPrefs.SetInt(gameprefs.bus2UnlockedLevelMode0, 1);
            PlayerPrefs.SetInt(gameprefs.bus2UnlockedLevelMode1, 1);
            PlayerPrefs.SetInt(gameprefs.bus2UnlockedLevelMode2, 1);
            PlayerPrefs.SetInt(gameprefs.bus3UnlockedLevelMode0, 1);
            PlayerPrefs.SetInt(gameprefs.bus3UnlockedLevelMode1, 1);
            PlayerPrefs.SetInt(gameprefs.bus3UnlockedLevelMode2, 1);
            PlayerPrefs.SetInt(gameprefs.bus4UnlockedLevelMode0, 1);
            PlayerPrefs.SetInt(gameprefs.bus4UnlockedLevelMode1, 1);
            PlayerPrefs.SetInt(gameprefs.bus4UnlockedLevelMode2, 1);
            PlayerPrefs.SetInt(gameprefs.bus5UnlockedLevelMode0, 1);
            PlayerPrefs.SetInt(gameprefs.bus5UnlockedLevelMode1, 1);
            PlayerPrefs.SetInt(gameprefs.bus5UnlockedLevelMode2, 1);

            PlayerPrefs.SetString(gameprefs.bus1Bought, "true");
            PlayerPrefs.SetString(gameprefs.bus2Bought, "false");
            PlayerPrefs.SetString(gameprefs.bus3Bought, "false");
            PlayerPrefs.SetString(gameprefs.bus4Bought, "false");
            PlayerPrefs.SetString(gameprefs.bus5Bought, "false");

            PlayerPrefs.SetString(gameprefs.bus2Unlocked,"false");
            PlayerPrefs.SetString(gameprefs.bus3Unlocked,"false");
            PlayerPrefs.SetString(gameprefs.bus4Unlocked,"false");
            PlayerPrefs.SetString(gameprefs.bus5Unlocked,"false");

            PlayerPrefs.SetInt(gameprefs.bus1UnlockedMode, 0);
            PlayerPrefs.SetInt(gameprefs.bus2UnlockedMode, 0);
            PlayerPrefs.SetInt(gameprefs.bus3UnlockedMode, 0);
            PlayerPrefs.SetInt(gameprefs.bus4UnlockedMode, 0);
            PlayerPrefs.SetInt(gameprefs.bus5UnlockedMode, 0);

            PlayerPrefs.SetInt("gamescore", 0);

            // Mode 1 is steering, which matches the restore branch below. Only tiltOn is hidden
            // here, so the other three toggles keep their Inspector state on first launch.
            PlayerPrefs.SetInt(gameprefs.controlmode, 1);
            tiltOn.gameObject.SetActive(false);
            // Writes 5 buses × 3 mode prefixes × 20 levels = 300 score keys. For example, i=3 and
            // j=7 in the second loop gives "bus3chi_lvl7score".
            for (int i = 1; i <= 5; i++) {
                for (int j = 0; j < 20; j++) {
                    string key = "bus" + i + "dub_lvl" + j + "score";
                    PlayerPrefs.SetInt(key, 0);
                }
                for (int j = 0; j < 20; j++) {
                    string key = "bus" + i + "chi_lvl" + j + "score";
                    PlayerPrefs.SetInt(key, 0);
                }
                for (int j = 0; j < 20; j++) {
                    string key = "bus" + i + "lon_lvl" + j + "score";
                    PlayerPrefs.SetInt(key, 0);
                }
            }
            PlayerPrefs.SetInt("UsedScore", 0);
            PlayerPrefs.SetInt("Score", 0);
            PlayerPrefs.SetInt("BusSelected", 0);
            PlayerPrefs.SetString("selectedbus", "BUS1_N");
            PlayerPrefs.SetString("modeselected", "dub_lvl");
            PlayerPrefs.SetInt("modename", 0);
            PlayerPrefs.SetString("isMusicOn", "true");
            PlayerPrefs.SetString("isSoundOn", "true");
            // Forces the defaults to disk now rather than waiting for a normal application exit.
            PlayerPrefs.Save();
        }
        else {
            // The prefs hold the strings "true"/"false", so any other stored value, or a missing
            // key, counts as off.
            if (PlayerPrefs.GetString("isMusicOn") == "true") {
                gamestatics.isMusicOn = true;
                musicOff.gameObject.SetActive(false);
                musicOn.gameObject.SetActive(true);
            }
            else {
                gamestatics.isMusicOn = false;
                musicOff.gameObject.SetActive(true);
                musicOn.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetString("isSoundOn") == "true") {
                gamestatics.isSoundOn = true;
                soundOn.gameObject.SetActive(true);
                soundOff.gameObject.SetActive(false);
            }
            else {
                gamestatics.isSoundOn = false;
                soundOn.gameObject.SetActive(false);
                soundOff.gameObject.SetActive(true);
            }
            // Steer saved shows SteerOn and TiltOff, tilt saved shows SteerOff and TiltOn, as the
            // toggle handlers leave them.
            if (PlayerPrefs.GetInt(gameprefs.controlmode) == 1) {
                steerOn.gameObject.SetActive(true);
                steerOff.gameObject.SetActive(false);
                tiltOn.gameObject.SetActive(false);
                tiltOff.gameObject.SetActive(true);
            }
            else {
                steerOn.gameObject.SetActive(false);
                steerOff.gameObject.SetActive(true);
                tiltOn.gameObject.SetActive(true);
                tiltOff.gameObject.SetActive(false);
            }
        }
        // Runs after both branches so the menu music follows gamestatics.isMusicOn as it stands at
        // this point.
        checkBgSound();
    }
   
    public menu() {
    }

    /// <summary>
    /// iTween.ValueTo interpolates a Vector2 from the button's current anchored position to its
    /// exit position over 0.5 seconds. On each step it calls the method named by "onupdate" on this
    /// object with the current value.
    /// </summary>
    void tweenRight() {
        if(_tweenAction) {
            iTween.ValueTo(playBtn_ui.gameObject, iTween.Hash("from", playBtn_ui.anchoredPosition, "to", playbut_exit, "time", .5f, "onupdatetarget", this.gameObject, "onupdate", "MoveGuiElement"));
        }
    }

    void tweenRight1() {
        if(_tweenAction) {
            iTween.ValueTo(optionsBtn_ui.gameObject, iTween.Hash("from", optionsBtn_ui.anchoredPosition, "to", optionbut_Exit, "time", .5f, "delay", 0f, "onupdatetarget", this.gameObject, "onupdate", "MoveGuiElement1"));
        }
    }
  
    void tweenRight2() {
        if(_tweenAction) {
            iTween.ValueTo(helpBtn_ui.gameObject, iTween.Hash("from", helpBtn_ui.anchoredPosition, "to", helpbut_Exit, "time", .5f, "delay", 0f, "onupdatetarget", this.gameObject, "onupdate", "MoveGuiElement2"));
        }
    }

    void check() {
        gamestatics.LoadNextLevel();
    }
   
    /// <summary>
    /// Called every frame. gamestatics.Update is driven from here, so it runs while this menu is
    /// active.
    /// </summary>
    void Update() {                        
        gamestatics.Update();
        Vector2 pos = Input.mousePosition;
        if(Input.GetMouseButtonDown(0)) {
        }

        // The two checks run in this order, so one Escape press either closes settings or opens
        // the exit prompt, never both. If the order were swapped, closing settings would make the
        // second check open the exit prompt too.
        if(Input.GetKeyDown(KeyCode.Escape)) {
            if(!_settingPanel.activeInHierarchy) {
                exitBtn_ui.SetActive(true);
            }
            if(_settingPanel.activeInHierarchy){
                _settingPanel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides the exit confirmation and leaves the menu underneath as it was.
    /// </summary>
    void showMenu() {
        exitBtn_ui.SetActive(false);
    }
    /// <summary>
    /// Called by most handlers. When sound is off, it stops any click still playing instead of
    /// starting one.
    /// </summary>
    public void playbtnSound() {
        if(gamestatics.isSoundOn) {
            btnsound.GetComponent<AudioSource>().Play();
        }
        else {
            btnsound.GetComponent<AudioSource>().Stop();
        }
    }
    void checkBgSound() {
        if(gamestatics.isMusicOn) {
            bgmusic.GetComponent<AudioSource>().Play();
        }
        else {
            bgmusic.GetComponent<AudioSource>().Stop();
        }
    }
    /// <summary>
    /// Opens the same three objects as BusSelection, with a click sound first.
    /// </summary>
    public void Play() {
        playbtnSound();
        EnableBusSelection();        
    }

    /// <summary>
    /// nextMenu is set before LoadNextLevel is called, so that call runs with the options menu
    /// already chosen.
    /// </summary>
    public void Option() {
        playbtnSound();
        tweenRight1();
        gamestatics.nextMenu = GameMenus.options;
        gamestatics.LoadNextLevel();
    }

    public void Help() {
        playbtnSound();
        tweenRight2();
    }

    /// <summary>
    /// Application.Quit does nothing in the Unity editor, so this only closes standalone or device
    /// builds.
    /// </summary>
    public void Yes() {
        playbtnSound();
        Application.Quit();
    }

    public void NO() {
        playbtnSound();
        showMenu();
    }

    /// <summary>
    /// These three methods are reached only by the string names given to iTween, so renaming one
    /// silently stops its button from moving.
    /// </summary>
    public void MoveGuiElement(Vector2 position) {
        playBtn_ui.anchoredPosition = position;
    }

    public void MoveGuiElement1(Vector2 position) {
        optionsBtn_ui.anchoredPosition = position;
    }

    public void MoveGuiElement2(Vector2 position) {
        helpBtn_ui.anchoredPosition = position;
    }

    public void BusSelection() {
        _busSelection.SetActive(true);
        _busSelectionPanel.SetActive(true);
        _hudbarObj.SetActive(true);
    }

	public void CloseButton() {
        playbtnSound();
        _settingPanel.SetActive(false);
	}

	public void Settings() {
        playbtnSound();
        _settingPanel.SetActive(true);
    }

    /// <summary>
    /// Each button shows the current state, so clicking "on" turns music off, stops the menu music
    /// at once and saves "false".
    /// </summary>
    public void MusicOn() {
        if(!clicked && musicOn.gameObject.activeInHierarchy) {
            print("switch off music");
            playbtnSound();
            musicOff.gameObject.SetActive(true);
            musicOn.gameObject.SetActive(false);
            gamestatics.isMusicOn = false;
            clicked = false;
            bgmusic.GetComponent<AudioSource>().Stop();
            PlayerPrefs.SetString("isMusicOn", "false");
        }
    }

	public void MusicOff() {
        if(!clicked && musicOff.gameObject.activeInHierarchy) {
            print("switch on music");
            playbtnSound();
            musicOff.gameObject.SetActive(false);
            musicOn.gameObject.SetActive(true);
            gamestatics.isMusicOn = true;
            clicked = false;
            bgmusic.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetString("isMusicOn", "true");
        }
	}

	public void SoundOn() {
        if(!clicked && soundOn.gameObject.activeInHierarchy) {
            print("Sound off");
            playbtnSound();
            gamestatics.isSoundOn = false;
            clicked = false;
            soundOn.gameObject.SetActive(false);
            soundOff.gameObject.SetActive(true);
            btnsound.GetComponent<AudioSource>().Stop();
            PlayerPrefs.SetString("isSoundOn", "false");
        }
    }

	/// <summary>
	/// Unlike the other handlers, this plays the click directly on the AudioSource after sound is
	/// turned back on, so the click is heard as confirmation.
	/// </summary>
	public void SoundOff() {
        if(!clicked && soundOff.gameObject.activeInHierarchy) {
            print("Sound On");
            gamestatics.isSoundOn = true;
            soundOn.gameObject.SetActive(true);
            soundOff.gameObject.SetActive(false);
            clicked = false;
            btnsound.GetComponent<AudioSource>().Play();
            PlayerPrefs.SetString("isSoundOn", "true");
        }
	}

	/// <summary>
	/// SteerOn and TiltOff produce the same result: mode 2, with SteerOff and TiltOn shown.
	/// SteerOff and TiltOn both restore mode 1.
	/// </summary>
	public void SteerOn() {
        if(!clicked && steerOn.gameObject.activeInHierarchy) {
            print("switch off steer");
            playbtnSound();
            steerOff.gameObject.SetActive(true);
            steerOn.gameObject.SetActive(false);
            tiltOff.gameObject.SetActive(false);
            tiltOn.gameObject.SetActive(true);
            clicked = false;
            PlayerPrefs.SetInt(gameprefs.controlmode, 2);
        }
	}

	public void SteerOff() {
        if(!clicked && steerOff.gameObject.activeInHierarchy) {
            print("switch on steer");
            playbtnSound();
            steerOff.gameObject.SetActive(false);
            steerOn.gameObject.SetActive(true);
            tiltOff.gameObject.SetActive(true);
            tiltOn.gameObject.SetActive(false);
            clicked = false;
            PlayerPrefs.SetInt(gameprefs.controlmode, 1);
        }
	}

	public void TiltOn() {
        if(!clicked && tiltOn.gameObject.activeInHierarchy) {
            print("tilit off");
            playbtnSound();
            steerOff.gameObject.SetActive(false);
            steerOn.gameObject.SetActive(true);
            tiltOff.gameObject.SetActive(true);
            tiltOn.gameObject.SetActive(false);
            clicked = false;
            PlayerPrefs.SetInt(gameprefs.controlmode, 1);
        }
	}

	public void TiltOff() {
        if(!clicked && tiltOff.gameObject.activeInHierarchy) {
            print("tilt on");
            playbtnSound();
            steerOff.gameObject.SetActive(true);
            steerOn.gameObject.SetActive(false);
            tiltOff.gameObject.SetActive(false);
            tiltOn.gameObject.SetActive(true);
            clicked = false;
            PlayerPrefs.SetInt(gameprefs.controlmode, 2);
        }
	}

	/// <summary>
	/// Undoes both BusSelection and EnableBusSelection by hiding all three objects they show.
	/// </summary>
	public void BusSelectionPanel_Close() {
		_busSelectionPanel.SetActive(false);
        _busSelection.SetActive(false);
        _hudbarObj.SetActive(false);
	}

	public void LevelSelection_Close() {
		_levelSelection.SetActive (false);
        _hudbarObj.SetActive(false);
	}

    void EnableBusSelection() {
        _hudbarObj.SetActive(true);
        _busSelection.SetActive(true);
        _busSelectionPanel.SetActive(true);
    }

    /// <summary>
    /// Hands a store search link to the OS through Application.OpenURL. The result depends on the
    /// platform having a handler for that link scheme.
    /// </summary>
    public void MoreGames() {
        Application.OpenURL("market://search?q=pub:Sample%20Studio");        
    }
}
