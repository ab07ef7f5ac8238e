/*
 * Runs the bus selection menu, where five buses are shown one at a time, tracked by
 * currentVisibleFlight from 1 to 5. The arrow buttons tween the outgoing and incoming bus models
 * with iTween. They then refresh, in this order, the lock image, the buy and select buttons, the
 * price text and the spec bars. Ownership is read from PlayerPrefs: the gameprefs string keys hold
 * "true" or "false", and the int keys busNBuy hold 1 when owned. Buying deducts the price from
 * PlayerPrefs "Score", adds it to "UsedScore" and calls gamestatics.unlockFlight. Selecting writes
 * the chosen bus to BusMovement and PlayerPrefs and switches the menu to level selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlightSelection : MonoBehaviour 
{
    public Button _rightArrow;
	public Button _leftArrow;
	/// <summary>
	/// Indexed by currentVisibleFlight - 1, so it needs at least five entries.
	/// </summary>
	public GameObject[] _buses;
	/// <summary>
	/// One buy button per purchasable bus: bus n uses index n - 2, so buses 2 to 5 use entries 0 to
	/// 3.
	/// </summary>
	public GameObject[] _Buy;
    public GameObject _selectionBut;
	private GameObject UnlockedSound;
	public GameObject _targetPos_Left;
	public GameObject _targetPos_Right;
	public GameObject _lock;
    public Text _coinsCount;
    public Text _busDescrp;
    public Image _coinsImage;
    /// <summary>
    /// BusSpecitifications loops over _accel.Length and indexes _steer and _health with the same
    /// index, so those arrays must be at least as long.
    /// </summary>
    public GameObject[] _accel;
    public GameObject[] _steer;
    public GameObject[] _health;

    private bool _tap_Right_Arrow;
    private bool _tap_Left_Arrow;
    private bool unlocked = false;
    private GameObject backbtnsound;
    private GameObject tapbtnsound;
    private GameObject btnsound;
    public Image _acceler;
    public Image _steering;
    public Image _healthbar;
    int prevUsedScore;
    int flightscore;
    int totalScore;
    int usedScore;
    /// <summary>
    /// Kept in the range 1 to 5 by the arrow guards; bus 1 needs no purchase.
    /// </summary>
    int currentVisibleFlight = 1;
    /// <summary>
    /// World position of the bus currently on display; the arrows tween buses into it.
    /// </summary>
    Vector3 showFlightPos = new Vector3(2f, -0.5f, 10f);
    Vector3 ShowLockPos = new Vector3(-6.845f, 0f, 12f);
    int _currentLock = 1;

	// Use this for initialization
	void Start () 
    {
		// Replaces any inspector value with the scene object named "Lock".
		_lock = GameObject.Find("Lock");
		Input.multiTouchEnabled = true;
		currentVisibleFlight = 1;
        gamestatics.getunlockedFlight();
		UnlockedSound = GameObject.Find("UnlockedSound");
        int _getScore = PlayerPrefs.GetInt("Score");
        _coinsCount.text = _getScore.ToString();
        gamestatics.currentMenu = 1;
        tapbtnsound = GameObject.Find("TapSound");
        btnsound = GameObject.Find("ButtonSound");
        backbtnsound = GameObject.Find("BackButtonSound");
        // With bus 1 showing, this hides the lock and every buy button and enables the select
        // button.
        LockAndBuy();
        checkBgSound();
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	  
        // Escape loads scene 0 straight away on any platform. On Android, the block below also
        // reacts to Escape, which is held down in that same frame.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
		// The right arrow is hidden on bus 5 and the left arrow on bus 1, so the index never
		// leaves 1 to 5 through the buttons.
		if(currentVisibleFlight == 5)
        {
            _rightArrow.gameObject.SetActive(false);
        }
        else
        {
            _rightArrow.gameObject.SetActive(true);
        }
        if(currentVisibleFlight == 1)
        {
            _leftArrow.gameObject.SetActive(false);
        }
        else
        {             
            _leftArrow.gameObject.SetActive(true);
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
            {
                playBackbtnSound();
                gamestatics.nextMenu = GameMenus.menu;
                gamestatics.LoadNextLevel();
            }
        }
        if(Input.GetMouseButtonDown(0))
        {
          
            // Any click or touch anywhere copies the visible bus into gamestatics, whether or not
            // that bus is owned.
            gamestatics.currentFlightSelected = currentVisibleFlight;
        }
	}

    /// <summary>
    /// For buses 2 to 5, returns true and hides the lock only when the matching gameprefs bought
    /// key holds "true". Otherwise it leaves the lock as it was and returns false. Bus 1 falls to
    /// the default, which returns true and shows the lock. LockAndBuy runs right after it in every
    /// caller and hides the lock for bus 1 again, so its settings win.
    /// </summary>
    bool checkFlightUnlock()
    {
        bool status = false;
        switch (currentVisibleFlight)
        {
            case 2:
                {
                 if(PlayerPrefs.GetString(gameprefs.bus2Bought) == "true")
                 {
                    status = true;
                    _lock.GetComponent<Image>().enabled = false;
                 }

                }
                break;
            case 3:
                { 
                if(PlayerPrefs.GetString(gameprefs.bus3Bought) == "true")
                    {
                        status = true;
                        // Seeing bus 3 as bought also writes bus3Buy = 1, which LockAndBuy then
                        // reads as owned.
                        PlayerPrefs.SetInt("bus3Buy", 1);
                        _lock.GetComponent<Image>().enabled = false;
                            }
                
                }
                break;
            case 4:
                {
                if(PlayerPrefs.GetString(gameprefs.bus4Bought) == "true")
                    {   
                        status = true;
                        _lock.GetComponent<Image>().enabled = false;
                    }
                
                }
                break;
            case 5:
                {
                    if (PlayerPrefs.GetString(gameprefs.bus5Bought) == "true")
                    {
                        status = true;
                        _lock.GetComponent<Image>().enabled = false;
                    }
                }
                break;
            default:
                status = true;
                _lock.GetComponent<Image>().enabled = true;
                _coinsImage.enabled = false;
                break;
        }

        return status;
    }

    void DisplayBusDescrp()
    {
        // For each bus from 2 to 5, the price from gamestatics is shown in two cases. The first is
        // when the bus is not unlocked, has no buy flag and its SpendAmt key is 0. The second is
        // when it is not bought and SpendAmt is 1. In any other state, and for bus 1, the text
        // keeps its previous value.
        if (currentVisibleFlight == 2)
        {
            if (PlayerPrefs.GetString(gameprefs.bus2Unlocked) == "false"
                && PlayerPrefs.GetInt("bus2Buy") == 0
                && PlayerPrefs.GetInt("SpendAmt2")==0)
            {
                _busDescrp.text = gamestatics.bus2Score.ToString();
            }
            else if (PlayerPrefs.GetString(gameprefs.bus2Bought) == "false"
                && PlayerPrefs.GetInt("SpendAmt2") == 1)
            {
                _busDescrp.text = gamestatics.bus2Score.ToString();
            }
        }
        if (currentVisibleFlight == 3)
        {
            if (PlayerPrefs.GetString(gameprefs.bus3Unlocked) == "false"
                && PlayerPrefs.GetInt("bus3Buy") == 0 
                && PlayerPrefs.GetInt("SpendAmt3")==0)
            {
                _busDescrp.text = gamestatics.bus3Score.ToString();
            }
            else if (PlayerPrefs.GetString(gameprefs.bus3Bought) == "false"
                && PlayerPrefs.GetInt("SpendAmt3") == 1)
            {
                _busDescrp.text = gamestatics.bus3Score.ToString();
            }
        }
        if (currentVisibleFlight == 4)
        {
            if (PlayerPrefs.GetString(gameprefs.bus4Unlocked) == "false"
                && PlayerPrefs.GetInt("bus4Buy") == 0
                && PlayerPrefs.GetInt("SpendAmt4") == 0)
            {
                _busDescrp.text = gamestatics.bus4Score.ToString();
            }
            else if (PlayerPrefs.GetString(gameprefs.bus4Bought) == "false"
                && PlayerPrefs.GetInt("SpendAmt4") == 1)
            {
                _busDescrp.text = gamestatics.bus4Score.ToString();
            }
        }
        if (currentVisibleFlight == 5)
        {
            if (PlayerPrefs.GetString(gameprefs.bus5Unlocked) == "false"
                && PlayerPrefs.GetInt("bus5Buy") == 0
                && PlayerPrefs.GetInt("SpendAmt5") == 0)
            {
                _busDescrp.text = gamestatics.bus5Score.ToString();
            }
            else if (PlayerPrefs.GetString(gameprefs.bus5Bought) == "false"
                            && PlayerPrefs.GetInt("SpendAmt5") == 1)
            {
                _busDescrp.text = gamestatics.bus5Score.ToString();
            }

            
        }
    }



    public void RightArrow()
    {
        _tap_Right_Arrow = true;
        playbtnSound();
		// Example at bus 2: element 1 slides to the left target, the index becomes 3 and element 2
		// slides into view, each over 1.5 s.
		if(currentVisibleFlight < 5)
        {
            iTween.MoveTo(_buses[currentVisibleFlight-1],_targetPos_Left.transform.position, 1.5f);
            currentVisibleFlight++;
            iTween.MoveTo(_buses[currentVisibleFlight-1],showFlightPos, 1.5f);
        }
        // The lock is tweened into place only until a purchase in BuyBus cases 1 to 3 sets
        // unlocked to true. Nothing shown sets it back.
        if (!unlocked)
        {
            iTween.MoveTo(_lock.gameObject, ShowLockPos, 1.5f);
        }
        checkFlightUnlock();
        LockAndBuy();
        DisplayBusDescrp();
        BusSpecitifications();
    }

    public void LeftArrow() 
    {
        _tap_Left_Arrow = true;
        playbtnSound();
		// Mirrors RightArrow: the current bus leaves toward the right target and the previous one
		// comes into view. The lock is not tweened here.
		if(currentVisibleFlight > 1)
        {
		    iTween.MoveTo(_buses[currentVisibleFlight-1],_targetPos_Right.transform.position, 1.5f);
		    currentVisibleFlight--;
		    iTween.MoveTo(_buses[currentVisibleFlight-1],showFlightPos, 1.5f);
        }
        checkFlightUnlock();
        LockAndBuy();
        DisplayBusDescrp();
        BusSpecitifications();
	}
    public void BackButton()
    {
        // Returns to the main menu only when the loaded scene is named "BusSel_New"; in any other
        // scene the button does nothing.
        if (Application.loadedLevelName == "BusSel_New")
        {

            playBackbtnSound();
            gamestatics.nextMenu = GameMenus.menu;
            gamestatics.LoadNextLevel();
        }
    }
    /// <summary>
    /// The argument only picks which case runs; every case prices and unlocks the bus that is
    /// currently visible, not the one the argument names. Any value outside 0 to 3 only plays the
    /// button sound.
    /// </summary>
    public void BuyBus(int currentBus)
    {
        playbtnSound();
        switch (currentBus)
        {
            case 0:
            {
                prevUsedScore = PlayerPrefs.GetInt("UsedScore");
                flightscore = gamestatics.UnlockScore(currentVisibleFlight);
                totalScore   = PlayerPrefs.GetInt("Score");
                // The new running total is computed before the affordability test, but it is saved
                // only when the purchase succeeds.
                usedScore = prevUsedScore + flightscore;
                // Example: Score 5000 and price 3000 pass. Score becomes 2000 and UsedScore grows
                // by 3000. With Score 2999 nothing changes.
                if (totalScore >= flightscore)
                {
                     gamestatics.unlockFlight(currentVisibleFlight);

                    // The UI is refreshed before the new score is written; neither refresh reads
                    // Score.
                    checkFlightUnlock();
                    LockAndBuy();
                    PlayerPrefs.SetInt("Bus2Buy", 1);
                    totalScore = totalScore - flightscore;
                    PlayerPrefs.SetInt("UsedScore", usedScore);
                    print("Score after buying:" + totalScore);
                    PlayerPrefs.SetInt("Score", totalScore);
                    _coinsCount.text = PlayerPrefs.GetInt("Score").ToString();
                    // Flushes the new Score and UsedScore to disk right away.
                    PlayerPrefs.Save();
                    
                }
            } break;
            case 1:
                {
                    prevUsedScore = PlayerPrefs.GetInt("UsedScore");
                    flightscore = gamestatics.UnlockScore(currentVisibleFlight);
                    totalScore = PlayerPrefs.GetInt("Score");
                    usedScore = prevUsedScore + flightscore;
                    if (totalScore >= flightscore)
                    {
                        gamestatics.unlockFlight(currentVisibleFlight);
                        // Stops RightArrow from tweening the lock on later moves. Case 0 does not
                        // set it.
                        unlocked = true;
                        checkFlightUnlock();
                        LockAndBuy();
                        totalScore = totalScore - flightscore;
                        PlayerPrefs.SetInt("UsedScore", usedScore);
                        print("Score after buying:" + totalScore);
                        PlayerPrefs.SetInt("Score", totalScore);
                        _coinsCount.text = PlayerPrefs.GetInt("Score").ToString();
                        PlayerPrefs.Save();
                      
                       
                    }
                }
                break;

            case 2: 
                {
                    prevUsedScore = PlayerPrefs.GetInt("UsedScore");
                    flightscore = gamestatics.UnlockScore(currentVisibleFlight);
                    totalScore =  PlayerPrefs.GetInt("Score");
                    usedScore = prevUsedScore + flightscore;
                    if (totalScore >= flightscore)
                    {
                        gamestatics.unlockFlight(currentVisibleFlight);
                        unlocked = true;
                        checkFlightUnlock();
                        LockAndBuy();
                        totalScore = totalScore - flightscore;
                        PlayerPrefs.SetInt("UsedScore", usedScore);
                        print("Score after buying:" + totalScore);
                        PlayerPrefs.SetInt("Score", totalScore);
                        _coinsCount.text = PlayerPrefs.GetInt("Score").ToString();
                        PlayerPrefs.Save();
                       
                    }
                }
                break;
            case 3: 
                {
                    prevUsedScore = PlayerPrefs.GetInt("UsedScore");
                    flightscore = gamestatics.UnlockScore(currentVisibleFlight);
                    totalScore =  PlayerPrefs.GetInt("Score");
                    usedScore = prevUsedScore + flightscore;
                    if (totalScore >= flightscore)
                    {
                        gamestatics.unlockFlight(currentVisibleFlight);
                        unlocked = true;
                        checkFlightUnlock();
                        LockAndBuy();
                        totalScore = totalScore - flightscore;
                        PlayerPrefs.SetInt("UsedScore", usedScore);
                        print("Score after buying:" + totalScore);
                        PlayerPrefs.SetInt("Score", totalScore);
                        _coinsCount.text = PlayerPrefs.GetInt("Score").ToString();
                        PlayerPrefs.Save();
                       
                    }
                }
                break;


        }
    }
    
   public void BusSelected()
    {
        playTapSound();
		// Does not check ownership itself; for unowned buses, LockAndBuy hides the select button
		// that calls this.
		_lock.GetComponent<Image>().enabled = false;
        // For bus 3, this gives "bus3" here, "BUS3_N" in PlayerPrefs "selectedbus" and 3 in
        // "BusSelected".
        BusMovement.selectedtruck = "bus"+currentVisibleFlight;
        gamestatics.currentFlightSelected = currentVisibleFlight;
        string selectedbus = "BUS"+currentVisibleFlight+"_N";
        PlayerPrefs.SetInt("BusSelected",currentVisibleFlight);
        PlayerPrefs.SetString("selectedbus", selectedbus);
        PlayerPrefs.Save();
        // Hides both bus selection panels and shows level selection through the menu singleton.
        menu.instance._busSelection.SetActive(false);
        menu.instance._busSelectionPanel.SetActive(false);
        menu.instance._levelSelection.SetActive(true);
        
    }
    void BusSpecitifications()
    {
        // Sets each stat bar's length through its x scale. For example, bus 4 gets acceleration
        // 0.8, steering 0.7 and health 0.7. Only bus 1 also disables the per-stat images, and no
        // case enables them again.
        switch(currentVisibleFlight)
        {
            case 1:
                for(int i =0; i < _accel.Length; i++)
               { 
                   _accel[i].GetComponent<Image>().enabled = false;
                   _steer[i].GetComponent<Image>().enabled = false;
                  _health[i].GetComponent<Image>().enabled = false;
                  
              }
                _acceler.transform.localScale = new Vector3(0.5f, 1f, 0f);
                _steering.transform.localScale = new Vector3(0.4f, 1f, 0f);
                _healthbar.transform.localScale = new Vector3(0.6f, 1f, 0f);
                break;
            case 2:
              
                _acceler.transform.localScale = new Vector3(0.6f, 1f, 0f);
                _steering.transform.localScale = new Vector3(0.5f, 1f, 0f);
                _healthbar.transform.localScale = new Vector3(0.65f, 1f, 0f);
             
                 break;
            case 3:
                    _acceler.transform.localScale = new Vector3(0.7f, 1f, 0f);
                    _steering.transform.localScale = new Vector3(0.6f, 1f, 0f);
                    _healthbar.transform.localScale = new Vector3(0.6f, 1f, 0f);
                break;
           case 4:
                    _acceler.transform.localScale = new Vector3(0.8f, 1f, 0f);
                    _steering.transform.localScale = new Vector3(0.7f, 1f, 0f);
                    _healthbar.transform.localScale = new Vector3(0.7f, 1f, 0f);
                break;
           case 5:
                   _acceler.transform.localScale = new Vector3(0.9f, 1f, 0f);
                   _steering.transform.localScale = new Vector3(0.87f, 1f, 0f);
                   _healthbar.transform.localScale = new Vector3(0.97f, 1f, 0f);
                break;

        }
    }

    /// <summary>
    /// Bus 1 is always selectable. For buses 2 to 5, a busNBuy value of 1 counts as owned: the
    /// lock, buy buttons, price text and coin icon are hidden and the select button is shown.
    /// Otherwise the select button is hidden and the lock, coin icon, price text and the single buy
    /// button at index n - 2 are shown.
    /// </summary>
    void LockAndBuy()
    {
        switch (currentVisibleFlight)
        {
            case 1:
            {   _busDescrp.GetComponent<Text>().enabled = false;
                _lock.GetComponent<Image>().enabled = false;
                _selectionBut.gameObject.SetActive(true);
                _Buy[0].GetComponent<Image>().enabled = false;
                _Buy[1].GetComponent<Image>().enabled = false;
                _Buy[2].GetComponent<Image>().enabled = false;
                _Buy[3].GetComponent<Image>().enabled = false;
                _coinsImage.enabled = false;
            }
            break;
            case 2:
            {
                if (PlayerPrefs.GetInt("bus2Buy") == 1)
                {
                    _lock.GetComponent<Image>().enabled = false;
                    _selectionBut.gameObject.SetActive(true);
                    _busDescrp.GetComponent<Text>().enabled = false;
                    for (int i = 0; i < _Buy.Length; i++)
                    {
                        _Buy[i].GetComponent<Image>().enabled = false;
                    }
                    _Buy[0].GetComponent<Image>().enabled = false;
                    _coinsImage.enabled = false;
                }
                else
                {
                    // Every buy image is disabled first, so only this bus's button is left
                    // visible.
                    for (int i = 0; i < _Buy.Length; i++)
                    {
                        _Buy[i].GetComponent<Image>().enabled = false;
                    }
                    _selectionBut.gameObject.SetActive(false);
                    _Buy[0].GetComponent<Image>().enabled = true;
                    _coinsImage.enabled = true;
                    _lock.GetComponent<Image>().enabled =true; 
                    _busDescrp.GetComponent<Text>().enabled = true;
                }
            }
            break;
            case 3: 
            {   
                if(PlayerPrefs.GetInt("bus3Buy") == 1)
                {
                    _lock.GetComponent<Image>().enabled = false;
                    _busDescrp.GetComponent<Text>().enabled = false;
                    _selectionBut.gameObject.SetActive(true);
                    for (int i = 0; i < _Buy.Length; i++)
                    {
                        _Buy[i].GetComponent<Image>().enabled = false;
                    }
                    _Buy[1].GetComponent<Image>().enabled = false;
                    _coinsImage.enabled = false;
                }
                else
                {
                    for (int i = 0; i < _Buy.Length; i++)
                    {
                        _Buy[i].GetComponent<Image>().enabled = false;
                    }
                    _Buy[1].GetComponent<Image>().enabled = true;
                    _lock.GetComponent<Image>().enabled = true; 
                    _coinsImage.enabled = true;
                    _selectionBut.gameObject.SetActive(false);
                    _busDescrp.GetComponent<Text>().enabled = true;
                }
            }
            break;
            case 4:
            {   
                if(PlayerPrefs.GetInt("bus4Buy") == 1)
                {
				    _lock.GetComponent<Image>().enabled = false;
                    _selectionBut.gameObject.SetActive(true);
                    for (int i = 0; i < _Buy.Length; i++)
                    {
                        _Buy[i].GetComponent<Image>().enabled = false;
                    }
                    _Buy[2].GetComponent<Image>().enabled = false;
                    _busDescrp.GetComponent<Text>().enabled = false;
                    _coinsImage.enabled = false;
                }
                else
                {
                    for (int i = 0; i < _Buy.Length; i++)
                    {
                        _Buy[i].GetComponent<Image>().enabled = false;
                    }
                    _Buy[2].GetComponent<Image>().enabled = true;
                    _lock.GetComponent<Image>().enabled = true; 
                    _selectionBut.gameObject.SetActive(false);
                    _coinsImage.enabled = true;
                    _busDescrp.GetComponent<Text>().enabled = true;
                }
            }
            break;
            case 5:
            {   
                
                if(PlayerPrefs.GetInt("bus5Buy") == 1)
                {
                    _lock.GetComponent<Image>().enabled = false;
                    _selectionBut.gameObject.SetActive(true);
                    for (int i = 0; i < _Buy.Length; i++)
                    {
                        _Buy[i].GetComponent<Image>().enabled = false;
                    }
                    _Buy[3].GetComponent<Image>().enabled = false;
                    _busDescrp.GetComponent<Text>().enabled = false;
                    _coinsImage.enabled = false;
                }
                else
                {
                    for (int i = 0; i < _Buy.Length; i++)
                    {
                        _Buy[i].GetComponent<Image>().enabled = false;
                    }
                    _Buy[3].GetComponent<Image>().enabled = true;
                    _selectionBut.gameObject.SetActive(false);
                    _lock.GetComponent<Image>().enabled = true; 
                    _busDescrp.GetComponent<Text>().enabled = true;
                    _coinsImage.enabled = true;
                }
            }
            break;

        }
    }

    /// <summary>
    /// Plays only when sound is enabled; unlike the collision script's helpers, it never calls
    /// Stop.
    /// </summary>
    void playBackbtnSound()
    {
        if (gamestatics.isSoundOn)
        {
            backbtnsound.GetComponent<AudioSource>().Play();
        }
    }
    void playTapSound()
    {
        if (gamestatics.isSoundOn)
        {
            // A selection plays both the tap sound and the general button sound.
            tapbtnsound.GetComponent<AudioSource>().Play();
            btnsound.GetComponent<AudioSource>().Play();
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
    }
}
