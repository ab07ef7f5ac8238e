/*
 * Runs the level-complete panel. Start looks up its UI objects by name, shows the completion time,
 * this level's coins and the saved total, wires the three buttons, plays the completion music,
 * hides the touch controls, HUD and health bar, and opens the panel animation. A star count chosen
 * from currentLevelScore is shown after a delay through Invoke. Each button handler plays the
 * button sound, sets gamestatics.nextMenu and the level index, calls gamestatics.LoadNextLevel,
 * resets the completed flag and the stored "LvlCmptd" value, and triggers the panel's Close
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelCmptd : MonoBehaviour {

	/// <summary>
	/// Set in Start, so it refers to the most recently started panel.
	/// </summary>
	public 	static LevelCmptd Instance;
	GameObject lvlcomp;
	private Image fullstar1,fullstar2,fullstar3;
	public Button _homeBtn, _nextBtn, _replayBtn;
	Text _cmtdTime,_coinsEarned,_totalCoins;
	public static Animator _lvlCmptdAnim;
	public Image _star1_Bg,_star2_Bg,_star3_Bg;
	GameObject _healthBar;


	 bool showTitle;
	 bool once = true;
	GameObject btnsound;

	/// <summary>
	/// Static and read only in Start, so it must be assigned before this component starts; it
	/// drives both the coins text and the star count.
	/// </summary>
	public static int currentLevelScore;
	GameObject lvlcommusic;
	bool isBtnPressed;

	void Start () {
		Instance = this;
		_healthBar = GameObject.Find ("Slider");
		_lvlCmptdAnim = GameObject.Find ("LvlComplete").GetComponent<Animator>();
		_homeBtn = GameObject.Find ("BtnHome").GetComponent<Button>();
		_nextBtn = GameObject.Find ("BtnNext").GetComponent<Button>();
		_replayBtn = GameObject.Find ("BtnReplay").GetComponent<Button> ();
		_cmtdTime = GameObject.Find ("CmpTime").GetComponent<Text> ();
		_coinsEarned = GameObject.Find ("CoinsEarned").GetComponent<Text>();
		_totalCoins = GameObject.Find ("TotalCoins").GetComponent<Text>();
		_lvlCmptdAnim = GameObject.Find ("LvlComplete").GetComponent<Animator>();


		// Splits levelEndTime into hours, minutes and seconds, e.g. 3725 gives 1, 2 and 5, shown
		// as "1:2:5" because nothing is zero-padded.
		int sec=(int)(gamestatics.levelEndTime%60);
		int min=(int)((gamestatics.levelEndTime/60)%60);
		int hr=(int)((gamestatics.levelEndTime/3600));
		_cmtdTime.text = "Completion Time : "+hr.ToString()+":"+min.ToString()+":"+sec.ToString();

		_coinsEarned.text = "Coins Earned : " + currentLevelScore.ToString ();

		int total = PlayerPrefs.GetInt ("Score");

		_totalCoins.text = "Total Coins  : " + total.ToString ();

		_homeBtn.onClick.AddListener (
			() => {
				HomeBtn_LvlCmptd ();
			}
		);
		_replayBtn.onClick.AddListener (
			() => {
				Replay_LvlCmptd ();
			}
		);

		_nextBtn.onClick.AddListener (
			() => {
				Next_LvlCmptd ();
			}
		);
		
		lvlcommusic =GameObject.Find("lvlCmpMusic");
		playlvlmusic();
		
		multitouch.controls.SetActive(false);
		
		btnsound = GameObject.Find ("ButtonSound");

		_star1_Bg = GameObject.Find ("fullStar1_Bg").GetComponent<Image> ();
		_star2_Bg = GameObject.Find ("fullStar2_Bg").GetComponent<Image> ();
		_star3_Bg = GameObject.Find ("fullStar3_Bg").GetComponent<Image> ();

		fullstar1 = GameObject.Find("Star1").GetComponent<Image>();
		fullstar2 = GameObject.Find("Star2").GetComponent<Image>();
		fullstar3 = GameObject.Find("Star3").GetComponent<Image>();

		// At level 20 the Next button is hidden, so Next_LvlCmptd cannot push the index past 20
		// from this panel.
		if(gamestatics.currentLoadedLevel == 20)
		{
			_nextBtn.gameObject.SetActive(false);
		}

		// Comparisons are strict: 9000 shows three stars after 1s, 7000 shows two after 2s, and
		// exactly 8500 gives two while 6500 or less gives one.
		if (currentLevelScore > 8500) {
			Invoke ("StarDisplay1", 1f);
		}
		else if(currentLevelScore > 6500){
			Invoke ("StarDisplay2", 2f);
		}else{
				Invoke ("StarDisplay3", 2f);
		}
		// Needs an object named "GameBtns" in the scene; if Find returns null this line throws and
		// the open trigger below never fires.
		GameObject.Find ("GameBtns").SendMessage ("disabletheHUD");
		_lvlCmptdAnim.SetTrigger("Open");
		_healthBar.SetActive (false);
	
	}
	void StarDisplay1()
	{
		fullstar1.GetComponent<Image>().enabled = true;
		fullstar2.GetComponent<Image>().enabled = true;
		fullstar3.GetComponent<Image>().enabled = true;
	}
	void StarDisplay2()
	{
		fullstar1.GetComponent<Image>().enabled = true;
		fullstar2.GetComponent<Image>().enabled = true;
		fullstar3.GetComponent<Image>().enabled = false;
	}
	void StarDisplay3()
	{
		fullstar1.GetComponent<Image>().enabled = true;
		fullstar2.GetComponent<Image>().enabled = false;
		fullstar3.GetComponent<Image>().enabled = false;
	}
	void check(){
		showTitle = true;
	}

	void playlvlmusic() {
		print ("play music");
		// When music is off the source is stopped explicitly, not just left unplayed.
		if (gamestatics.isMusicOn) {
			lvlcommusic.GetComponent<AudioSource>().Play();
		}else{
			lvlcommusic.GetComponent<AudioSource>().Stop();
		}
	}

	void playbtnSound(){
		if (gamestatics.isSoundOn) {
			btnsound.GetComponent<AudioSource>().Play();
		}
	}

	public void HomeBtn_LvlCmptd()
	{
		playbtnSound();
		gamestatics.nextMenu = (GameMenus.menu);
		BusMovement.debugStamnt = "loading from lvlcmp pagr";
		gamestatics.LoadNextLevel ();
		showTitle = false;
		BusMovement.isLevelCompleted = false;
		isBtnPressed = true;
		PlayerPrefs.SetInt("LvlCmptd",0);
		_lvlCmptdAnim.SetTrigger("Close");

	}
	
	public void Replay_LvlCmptd()
	{
		playbtnSound();
		gamestatics.nextMenu = (GameMenus.game);
		BusMovement.debugStamnt = "loading from lvlcmp pagr";
		// Replay keeps the index unchanged, so LoadNextLevel reloads the same level.
		gamestatics.currentLoadedLevel = gamestatics.currentLoadedLevel;
		gamestatics.LoadNextLevel();
		BusMovement.isLevelCompleted = false;
		showTitle = false;
		isBtnPressed = true;
		gamestatics.isLoading = true;
		PlayerPrefs.SetInt("LvlCmptd",0);
		_lvlCmptdAnim.SetTrigger("Close");
	}
	
	public void Next_LvlCmptd()
	{
		playbtnSound();
		gamestatics.nextMenu = (GameMenus.game);
		// The index is raised before LoadNextLevel so that the load uses the new level.
		gamestatics.currentLoadedLevel++;
		BusMovement.debugStamnt = "loading from lvlcmp pagr";
		gamestatics.LoadNextLevel();
		BusMovement.isLevelCompleted = false;
		showTitle = false;
		isBtnPressed = true;
		gamestatics.isLoading = true;
		PlayerPrefs.SetInt("LvlCmptd",0);
		_lvlCmptdAnim.SetTrigger("Close");
	}

}
