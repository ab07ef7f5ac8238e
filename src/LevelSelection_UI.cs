/*
 * Builds the level-selection screen from saved progress. Start gets the count of unlocked levels
 * from gamestatics.getLevel and walks two boards of level buttons: board 1 slot i is level i and
 * board 2 slot i is level i+10. An unlocked slot hides its lock, enables its button and shows up
 * to three stars based on a PlayerPrefs score keyed by bus, mode and level. A locked slot hides
 * its number text. The arrows slide the boards between three target positions with iTween, and
 * levelSelect starts the chosen level once a "clickCount" pref allows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection_UI : MonoBehaviour
{

    public Image _loading;
    public Image _ArrowLeft;
    public Image _ArrowRight;
    public RectTransform board1_Target;
    public RectTransform board2_Target;
    public RectTransform board3_Target;
    public RectTransform _board1;
    public RectTransform _board2;
    int currentboard;
    /// <summary>
    /// Level index i counts as unlocked when i is less than this value, so a value of 3 unlocks
    /// indices 0, 1 and 2.
    /// </summary>
    int unlockedLevels;
    public Image[] lockgrp1;
    public Image[] lockgrp2;
    public Image[] Lvl1Stars;
    GameObject backbtnsound;
    GameObject btnsound;
    GameObject bgMusic;
    public static LevelSelection_UI Instance = null;
    // Use this for initialization
    void Start()
    {
        Instance = this;
        currentboard = 1;

        btnsound = GameObject.Find("ButtonSound");
        backbtnsound = GameObject.Find("BackButtonSound");
        bgMusic = GameObject.Find("BGMusic_Menu");
        checkBgSound();

        // Board 1 starts in view, so the loading image and the left arrow begin hidden.
        _loading.GetComponent<Image>().enabled = false;
        _ArrowLeft.GetComponent<Image>().enabled = false;
        iTween.MoveTo(_board1.gameObject, iTween.Hash("x", board1_Target.anchoredPosition.x, "y", board1_Target.anchoredPosition.y, "time", 0.5f, "delay", 0.0f));
        // This must run before the loops below, because they compare every slot against
        // unlockedLevels.
        checkLocks();
        for (int i = 0; i < lockgrp1.Length; i++)
        {
            if (i < unlockedLevels)
            {
                lockgrp1[i].GetComponent<Image>().enabled = false;
                _board1.transform.GetChild(i).GetComponent<Button>().enabled = true;
                string modeselected = PlayerPrefs.GetString("modeselected");
                int busSelected = PlayerPrefs.GetInt("BusSelected");
                // The key uses the selected bus, the mode string and the zero-based index. For
                // example, bus 1, mode "dub_lvl" and level 3 give "bus1dub_lvl3score".
                string pkey = "bus" + busSelected + modeselected + (i).ToString() + "score";
                int score = PlayerPrefs.GetInt(pkey);
                // Above 8500 gives three stars, 6500 to 8500 gives two, and 2 to 6499 gives one. A
                // missing key reads as 0 and shows none. For example, 7000 lights children 0 and
                // 1.
                if (score > 8500)
                {
                    // Children 0 to 2 of each slot are the star images and child 3 is the level
                    // number text.
                    _board1.transform.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true;
                    _board1.transform.GetChild(i).GetChild(1).GetComponent<Image>().enabled = true;
                    _board1.transform.GetChild(i).GetChild(2).GetComponent<Image>().enabled = true;
                }
                else if (score >= 6500)
                {
                    _board1.transform.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true;
                    _board1.transform.GetChild(i).GetChild(1).GetComponent<Image>().enabled = true;
                }
                else if (score > 1)
                {
                    _board1.transform.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true;
                }
            }
            else
            {
                // On a locked slot only the number text is hidden here; the lock image and the
                // button keep their editor state.
                _board1.transform.GetChild(i).GetChild(3).GetComponent<Text>().enabled = false;
            }
          
        }

        for (int i = 0; i < lockgrp2.Length; i++)
        {
            // Board 2 continues the level numbering, so with 12 unlocked levels only slots 0 and 1
            // here are unlocked.
            int levelIndex = i + 10;
           
            if (levelIndex <unlockedLevels)
            {
                lockgrp2[i].GetComponent<Image>().enabled = false;
                _board2.transform.GetChild(i).GetComponent<Button>().enabled = true;
                string modeselected = PlayerPrefs.GetString("modeselected");
                int busSelected = PlayerPrefs.GetInt("BusSelected");
                string pkey = "bus" + busSelected + modeselected + levelIndex.ToString() + "score";
                int score = PlayerPrefs.GetInt(pkey);
                
                if (score > 8500)
                {
                    _board2.transform.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true;
                    _board2.transform.GetChild(i).GetChild(1).GetComponent<Image>().enabled = true;
                    _board2.transform.GetChild(i).GetChild(2).GetComponent<Image>().enabled = true;
                }
                else if (score >= 6500)
                {
                    _board2.transform.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true;
                    _board2.transform.GetChild(i).GetChild(1).GetComponent<Image>().enabled = true;
                }
                else if (score > 1)
                {
                    _board2.transform.GetChild(i).GetChild(0).GetComponent<Image>().enabled = true;
                }
            }

            else
                if (i < 10)
            {
                _board2.transform.GetChild(i).GetChild(3).GetComponent<Text>().enabled = false;
            }

          
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape loads scene build index 1 directly instead of going through
            // gamestatics.nextMenu.
            Application.LoadLevel(1);
        }

    }
    public void BackButton_Click()
    {
        gamestatics.nextMenu = GameMenus.modesel;
        gamestatics.LoadNextLevel();

    }

    public void RightArrow()
    {
        // RightArrow brings board 2 into board 1's place and pushes board 1 to board2_Target;
        // LeftArrow sends board 2 to board3_Target and returns board 1. Both hand the arrow images
        // over so only one arrow shows.
        iTween.MoveTo(_board2.gameObject, iTween.Hash("x", board1_Target.anchoredPosition.x, "y", board1_Target.anchoredPosition.y, "time", 0.5f, "delay", 0));
        iTween.MoveTo(_board1.gameObject, iTween.Hash("x", board2_Target.anchoredPosition.x, "y", board2_Target.anchoredPosition.y, "time", 0.5f, "delay", 0));


        _ArrowRight.GetComponent<Image>().enabled = false;
        _ArrowLeft.GetComponent<Image>().enabled = true;
    }

    public void LeftArrow()
    {
        iTween.MoveTo(_board2.gameObject, iTween.Hash("x", board3_Target.anchoredPosition.x, "y", board3_Target.anchoredPosition.y, "time", 0.5f, "delay", 0));
        iTween.MoveTo(_board1.gameObject, iTween.Hash("x", board1_Target.anchoredPosition.x, "y", board1_Target.anchoredPosition.y, "time", 0.5f, "delay", 0));


       
        _ArrowRight.GetComponent<Image>().enabled = true;
        _ArrowLeft.GetComponent<Image>().enabled = false;
           
    }
    void checkLocks()
    {
        unlockedLevels = gamestatics.getLevel();
    }

    public void levelSelect(int index)
    {
        // The tap sound comes from the menu instance, not from this class's own button sound.
        menu.instance.playbtnSound();

        // "clickCount" acts as a one-shot latch: the first tap sets it to 1 and loads, and this
        // class never sets it back, so later taps do nothing while it stays 1.
        if (PlayerPrefs.GetInt("clickCount") == 0)
        {
            PlayerPrefs.SetInt("clickCount", 1);
            // index is the zero-based button index and currentLoadedLevel is one-based, so button
            // 0 loads level 1.
            gamestatics.currentLoadedLevel = (index+1);
            gamestatics.nextMenu = GameMenus.game;
            gamestatics.LoadNextLevel();
        }
    }

     void playBackbtnSound()
    {
        if (gamestatics.isSoundOn)
        {
            backbtnsound.GetComponent<AudioSource>().Play();
        }

    }
    void playbtnSound()
    {
        if (gamestatics.isSoundOn)
        {
            btnsound.GetComponent<AudioSource>().Play();
        }
    }
    void checkBgSound()
    {
        if (gamestatics.isMusicOn)
        {
            bgMusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            bgMusic.GetComponent<AudioSource>().Stop();
        }
    }

}
