/*
 * Drives the mode-selection screen, where the easy, medium and hard panels show one at a time and
 * the arrows step currentboard between 0 and 2. A mode button stores its mode index under the
 * selected bus's PlayerPrefs key and saves a mode string. Level selection later uses that string
 * inside its score keys. The button then copies currentboard into gamestatics.modeSelected and
 * loads level selection. The back button and the Home, Escape and Menu keys return to bus
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;


public class ModelSelection : MonoBehaviour {
    /// <summary>
    /// This is the index of the visible panel: 0 for easy, 1 for medium and 2 for hard. It starts
    /// at the default 0.
    /// </summary>
    int currentboard;
    public GameObject bgmusic;
    public GameObject btnsound;
    public GameObject tapbtnsound;
    public GameObject _arrowLeft;
    public GameObject _arrowRight;

    public Image _easyMode;
    public Image _mediumMode;
    public Image _hardMode;

	// Use this for initialization
	void Start () {
        checkBgSound();

        // The start state matches currentboard 0: only the easy panel shows and there is no left
        // arrow.
        _arrowLeft.GetComponent<Image>().enabled = false;

        _mediumMode.GetComponent<Image>().enabled = false;
        _hardMode.GetComponent<Image>().enabled = false;
       
	}
	
	// Update is called once per frame
	void Update () {

        // GetKey stays true every frame the key is held, so LoadNextLevel is called on each of
        // those frames.
        if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
        {
            gamestatics.nextMenu = GameMenus.bussel;
            gamestatics.LoadNextLevel();
        }

	}
    public void Easymode()
    {
        getModeUnlocked();
        playTapSound();
        setCurrentMode(0);
        // This string becomes the middle part of the level-selection score key, as in
        // "bus1dub_lvl3score".
        PlayerPrefs.SetString("modeselected", "dub_lvl");
        PlayerPrefs.Save();
        // modeSelected takes the arrow position in currentboard, not the index passed to
        // setCurrentMode above.
        gamestatics.modeSelected = currentboard;
        gamestatics.nextMenu = GameMenus.levelsel;
        gamestatics.LoadNextLevel();
    }

    public void Mediummode()
    {
        getModeUnlocked();
        playTapSound();

        setCurrentMode(1);
        PlayerPrefs.SetString("modeselected", "chi_lvl");
        PlayerPrefs.Save();
        gamestatics.modeSelected = currentboard;
        gamestatics.nextMenu = GameMenus.levelsel;
        gamestatics.LoadNextLevel();
        
        PlayerPrefs.SetInt(gameprefs.bus1UnlockedMode, 1);
    }

    public void Hardmode()
    {
        getModeUnlocked();
        playTapSound();

        setCurrentMode(2);
        PlayerPrefs.SetString("modeselected", "lon_lvl");
        PlayerPrefs.Save();
        gamestatics.modeSelected = currentboard;
        gamestatics.nextMenu = GameMenus.levelsel;
        gamestatics.LoadNextLevel();
       
    }

    public void LeftArrow()
    {
        // The guard stops at 0. Going from 2 to 1 shows medium with both arrows, and going from 1
        // to 0 shows easy and hides the left arrow.
        if (currentboard > 0)
        {
            playbtnSound();
            currentboard = currentboard - 1;
            if (currentboard < 2 && currentboard >= 1)
            {
                    _hardMode.GetComponent<Image>().enabled = false;
                    _easyMode.GetComponent<Image>().enabled = false;
                    _mediumMode.GetComponent<Image>().enabled = true;
                    _arrowLeft.GetComponent<Image>().enabled = true;
                    _arrowRight.GetComponent<Image>().enabled = true;

            }
            if (currentboard < 1)
            {
                _hardMode.GetComponent<Image>().enabled = false;
                _easyMode.GetComponent<Image>().enabled = true;
                _mediumMode.GetComponent<Image>().enabled = false;
                _arrowLeft.GetComponent<Image>().enabled = false;
                _arrowRight.GetComponent<Image>().enabled = true;
            }

        }

    }

    public void RightArrow()
    {
        // Each call adds one. At 1 it shows the medium panel and the left arrow, and at 2 or more
        // it shows hard and hides the right arrow.
        currentboard = currentboard + 1;
        if (currentboard == 1)
        {
            _easyMode.GetComponent<Image>().enabled = false;
            _mediumMode.GetComponent<Image>().enabled = true;
            _arrowLeft.GetComponent<Image>().enabled = true;
        }
        if (currentboard >= 2)
        {
            _hardMode.GetComponent<Image>().enabled = true;
            _easyMode.GetComponent<Image>().enabled = false;
            _mediumMode.GetComponent<Image>().enabled = false;
            _arrowRight.GetComponent<Image>().enabled = false;
        }
    }

    public void BackBtn()
    {
        playbtnSound();
        gamestatics.nextMenu = GameMenus.bussel;
        gamestatics.LoadNextLevel();
    }

    void playTapSound()
    {
        if (gamestatics.isSoundOn)
        {
            tapbtnsound.GetComponent<AudioSource>().Play();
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
            bgmusic.GetComponent<AudioSource>().Play();
            
        }
        else
        {
            bgmusic.GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// This writes the mode to the key of bus 1 to 5 as given by currentFlightSelected; any other
    /// value writes nothing.
    /// </summary>
    void setCurrentMode(int mode1)
    {
       switch (gamestatics.currentFlightSelected)
        {
            case 1: PlayerPrefs.SetInt(gameprefs.bus1UnlockedMode, mode1); break;
            case 2: PlayerPrefs.SetInt(gameprefs.bus2UnlockedMode, mode1); break;
            case 3: PlayerPrefs.SetInt(gameprefs.bus3UnlockedMode, mode1); break;
            case 4: PlayerPrefs.SetInt(gameprefs.bus4UnlockedMode, mode1); break;
            case 5: PlayerPrefs.SetInt(gameprefs.bus5UnlockedMode, mode1); break;
        }
    }
    /// <summary>
    /// Because it is static, the value is shared by all instances and kept across scene loads. It
    /// stays -1 until getModeUnlocked matches a bus.
    /// </summary>
    static int mode = -1;
    /// <summary>
    /// This reads the selected bus's stored mode into mode. A missing key reads as 0, and a bus
    /// outside 1 to 5 leaves the previous value.
    /// </summary>
    void getModeUnlocked()
    {
        switch (gamestatics.currentFlightSelected)
        {
            case 1: mode = PlayerPrefs.GetInt(gameprefs.bus1UnlockedMode); break;
            case 2: mode = PlayerPrefs.GetInt(gameprefs.bus2UnlockedMode); break;
            case 3: mode = PlayerPrefs.GetInt(gameprefs.bus3UnlockedMode); break;
            case 4: mode = PlayerPrefs.GetInt(gameprefs.bus4UnlockedMode); break;
            case 5: mode = PlayerPrefs.GetInt(gameprefs.bus5UnlockedMode); break;
        }
    }

}
