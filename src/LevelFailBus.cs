/*
 * Runs the level-fail screen. Start registers this object as the static instance, finds the fail
 * music and button sound objects by name, and wires the Home and Replay buttons. LevelTimeUp opens
 * the fail panel in its time-up form when BusMovement.islevelTimeUp is set. Both buttons choose
 * the next menu in gamestatics, clear the fail and pause flags, reset the stored "LvlFail" flag to
 * 0 and restore Time.timeScale before play continues.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailBus : MonoBehaviour
{

    public Button _Home;
    public Button _Replay;

    GameObject lvlfailmusic;
    GameObject btnsound;

    public static LevelFailBus instance;

    // Use this for initialization
    void Start()
    {
        // This is set in Start, so calls through instance depend on this object's Start having
        // already run.
        instance = this;
       

        // Both objects are looked up by name, so they must exist and be active when Start runs.
        lvlfailmusic = GameObject.Find("lvlfailsound");
        btnsound = GameObject.Find("ButtonSound");

        _Home.onClick.AddListener(() => { HomeBtn(); });
        _Replay.onClick.AddListener(() => { ReplayBtn(); });

    }
    public void HomeBtn()
    {
        playbtnSound();
        gamestatics.nextMenu = GameMenus.menu;
        
        BusMovement.isLevelFail = false;
        BusMovement.debugStamnt = "loading from lvlfail pagr";
        
        gamestatics.LoadNextLevel();
        
        gamestatics.isLoading = true;
        BusMovement.isPaused = false;

        PlayerPrefs.SetInt("LvlFail", 0);
        // Puts game time back to normal speed, whatever scale the fail or pause state left it at.
        Time.timeScale = 1.0f;
    }

    public void ReplayBtn()
    {
        playbtnSound();
        gamestatics.nextMenu = GameMenus.game;
      
        BusMovement.debugStamnt = "loading from lvlfail pagr";

        gamestatics.currentLoadedLevel = gamestatics.currentLoadedLevel;
        gamestatics.LoadNextLevel();

        gamestatics.isLoading = true;
        BusMovement.isLevelFail = false;
        BusMovement.isPaused = false;

        PlayerPrefs.SetInt("LvlFail", 0);
        Time.timeScale = 1.0f;
    }
    public void LevelTimeUp()
    {
        // With the flag clear the call does nothing; clearing it at the end means each time the
        // flag is set opens the panel once.
        if (BusMovement.islevelTimeUp)
        {
            PlayerPrefs.SetInt("LvlFail", 1);
            playlvlmusic();
            // The fail panel is shared with crashes, so the crash message is hidden and the
            // time-up message shown before the HUD and touch controls are hidden and the panel
            // animates open.
            BusCollideSlider.Instance.busCrashed.enabled = false;
            BusCollideSlider.Instance.timeUp.enabled = true;
            PauseScreen_UI.Instance.HUDdisable();
            multitouch.controls.SetActive(false);
            BusCollideSlider.Instance._lvlFail_Anim.SetTrigger("Open");
            BusMovement.islevelTimeUp = false;
        }
    }

    void playlvlmusic()
    {
        print("play music");
        if (gamestatics.isMusicOn)
        {
            lvlfailmusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            lvlfailmusic.GetComponent<AudioSource>().Stop();
        }
    }

    void playbtnSound()
    {
        if (gamestatics.isSoundOn)
        {
            btnsound.GetComponent<AudioSource>().Play();
        }
        else
        {
            btnsound.GetComponent<AudioSource>().Stop();
        }
    }
}
