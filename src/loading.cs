/*
 * Shows the pre-level intro panel and, when its start button is pressed, hides it and hands
 * control to the level. Start finds the panel's widgets by object name. It fills in the level
 * number, description and a time limit built from gamestatics, and hides the on-screen controls
 * and the slider. LvlStart reverses that: it clears the IntroOpen pref, records the level start
 * time, and shows the controls, slider and HUD. Awake also runs a short coroutine that sets a flag
 * 0.1 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class loading : MonoBehaviour {
    public RectTransform _sliderBar;
    public Text _lvlNo;
    public Text _lvlCmptdTime;
    public Text _description;
    public GameObject _LvlPanel;
    public Button _lvlStart;
    public Text displayLvlNo;
    private GameObject controls;

    private bool enableBtnPress;

    void Awake() {

        StartCoroutine("enable");
    }

    /// <summary>
    /// Started by name from Awake, so the flag turns true about 0.1 seconds of scaled game time
    /// after the object wakes.
    /// </summary>
    IEnumerator enable() {
        yield return new WaitForSeconds (0.1f);
        enableBtnPress = true;
    }

    // Use this for initialization
    void Start () {
        // GameObject.Find only sees active objects with exactly these names. If one is missing,
        // Find returns null and the chained GetComponent throws before the rest of Start runs.
        _LvlPanel = GameObject.Find("intro");
        _lvlNo = GameObject.Find("LvlNo").GetComponent <Text>();
        _lvlStart = GameObject.Find("LvlStart").GetComponent <Button>();
        _lvlCmptdTime = GameObject.Find("LvlCmptdTime").GetComponent <Text>();
        _description = GameObject.Find("LvlDescription").GetComponent <Text>();
        _description.text = "Gain 5000 Coins by completing the \nlevel with in the Level Time and gain \n more coins by having more Health";
        _lvlNo.text = "Level  :   " + gamestatics.currentLoadedLevel.ToString() ;

		// The lookup gets one less than the level number shown above. Invariant culture keeps the
		// decimal separator a '.', which the Split on the next line depends on in every locale.
		string levTime = gamestatics.getLevelTime(gamestatics.currentLoadedLevel-1).ToString(System.Globalization.CultureInfo.InvariantCulture);
		string displayTime = levTime.Split('.')[0];
		// The time is treated as minutes with a fraction. For 2.5, displayTime is "2" and
		// (2.5*60)%60 rounds to 30, so the label reads "0:2:30".
		int currentlevelCompTime = Mathf.RoundToInt((gamestatics.getLevelTime(gamestatics.currentLoadedLevel-1)*60)%60);
		_lvlCmptdTime.text = "Level Time : "+ "0:"+displayTime+":" + currentlevelCompTime.ToString("00");

		_sliderBar = GameObject.Find ("Slider").GetComponent <RectTransform>();	
		_sliderBar.gameObject.SetActive(false);

        _lvlStart = GameObject.Find("LvlStart").GetComponent <Button>();

        // The lambda forwards clicks to LvlStart, so the button works without a listener set in
        // the Inspector.
        _lvlStart.onClick.AddListener(() => { LvlStart(); } );

        // IntroOpen stays 1 while this panel is up, and LvlStart sets it back to 0.
        PlayerPrefs.SetInt("IntroOpen", 1);
        PlayerPrefs.SetInt("clickCount", 0);
        
        if(multitouch.controls != null)
            multitouch.controls.SetActive(false);
        else
            Debug.Log("unable to set controls active false");
	}
	
	// Update is called once per frame
	void Update () { 

	}

    /// <summary>
    /// Undoes what Start hid. It shows the panel's replacement state, the controls and the slider
    /// together, so the level becomes playable in the same frame the intro closes.
    /// </summary>
    public void LvlStart() { 
        PlayerPrefs.SetInt("IntroOpen", 0);
        gamestatics.isLoading = false;
		// Time.time is taken at the click, not at scene load, so time spent reading the intro is
		// not counted.
		gamestatics.levelStartTime = Time.time;
        _LvlPanel.gameObject.SetActive(false);
        BusMovement.isIntro = false;
        multitouch.controls.SetActive(true);
		_sliderBar.gameObject.SetActive(true);

		PlayerPrefs.SetInt("slider", 1);
		// SendMessage with default options logs an error if no script on GameBtns has an
		// enabletheHUD method.
		GameObject.Find ("GameBtns").SendMessage ("enabletheHUD");
		BusMovement.camViewValue = 1;
    }
}
