/*
 * Runs the level-fail screen: it plays the fail music, sizes its textures to the screen and slides
 * the panel into view. It shows either the time-up or the bus-crashed message, based on
 * BusMovement.islevelTimeUp. Clicking home loads the menu, while replay slides the panel away and
 * reloads the current level through gamestatics with the same mode and level number. Both buttons
 * also clear BusMovement.isLevelFail and set gamestatics.isLoading.
 */
using UnityEngine;
public class levelfail : MonoBehaviour {
	
	GUITexture homeBtn,
	replayBtn,
	panel,
	title_lvlf;
	public GUISkin uiskin;
	
	
	GameObject levelFail,lvlfailmusic,btnsound;
	
	GUITexture busCrashed,timeUp;
	
	/// <summary>
	/// This flag is static so other code can read whether the fail title is showing; Start sets it
	/// and replay clears it.
	/// </summary>
	public static bool enabletitle=false;
	
	void Start () 
	{
		enabletitle=true;

		lvlfailmusic=GameObject.Find("lvlfailsound");
		playlvlmusic();

		btnsound=GameObject.Find("ButtonSound");

		levelFail = GameObject.Find("levelfail");


		homeBtn = (GameObject.Find("home_lvlf").GetComponent<GUITexture>());
		replayBtn = (GameObject.Find("replay_lvlf").GetComponent<GUITexture>());

		panel = GameObject.Find("panel_lvlf").GetComponent<GUITexture>();

		busCrashed = (GameObject.Find("BusCrashed").GetComponent<GUITexture>());
		// As on the other screens, each inset takes its width and height from the screen width
		// after buttoncalculations is given the current inset size.
		resize.buttoncalculations (busCrashed.gameObject.GetComponent<GUITexture>().pixelInset.width,busCrashed.gameObject.GetComponent<GUITexture>().pixelInset.height);
		busCrashed.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution );


		timeUp=(GameObject.Find("TimeUp").GetComponent<GUITexture>());
		resize.buttoncalculations (timeUp.gameObject.GetComponent<GUITexture>().pixelInset.width,timeUp.gameObject.GetComponent<GUITexture>().pixelInset.height);
		timeUp.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution );

		panel = GameObject.Find("panel_lvlf").GetComponent<GUITexture>();
		resize.buttoncalculations (panel.gameObject.GetComponent<GUITexture>().pixelInset.width,panel.gameObject.GetComponent<GUITexture>().pixelInset.height);
		panel.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution );

		homeBtn = (GameObject.Find("home_lvlf").GetComponent<GUITexture>());
		resize.buttoncalculations (homeBtn.gameObject.GetComponent<GUITexture>().pixelInset.width,homeBtn.gameObject.GetComponent<GUITexture>().pixelInset.height);
		homeBtn.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution );


		replayBtn = (GameObject.Find("replay_lvlf").GetComponent<GUITexture>());
		resize.buttoncalculations (replayBtn.gameObject.GetComponent<GUITexture>().pixelInset.width,replayBtn.gameObject.GetComponent<GUITexture>().pixelInset.height);
		replayBtn.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution );

		title_lvlf = (GameObject.Find("title_lvlf").GetComponent<GUITexture>());
		resize.buttoncalculations (title_lvlf.gameObject.GetComponent<GUITexture>().pixelInset.width,title_lvlf.gameObject.GetComponent<GUITexture>().pixelInset.height);
		title_lvlf.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution );


		// Exactly one message is enabled: time-up if the level ran out of time, bus-crashed
		// otherwise.
		if (BusMovement.islevelTimeUp) {
			busCrashed.enabled=false;
			timeUp.enabled=true;
		} else {
			busCrashed.enabled=true;
			timeUp.enabled=false;
		}

		// Moves the fail group to y 0.15 over one second; replay later moves it down to y -1.
		iTween.MoveTo (levelFail, iTween.Hash ("x", 0, "y", 0.15f, "z", 5,
		                                       "time",1.0f, "delay", 0f));


		steerworking.isJustStarted=true;
	}

	void	Update () 
	{
		Vector2 pos = Input.mousePosition;
		

		// Only mouse button 0 is read here. Both buttons are tested on each click, so overlapping
		// rects would run both actions.
		if (Input.GetMouseButtonDown(0))
		{
			CheckOnClick(pos);
		}

	}
	
	void CheckOnClick(Vector2 pos)
	{
		if(homeBtn.GetScreenRect().Contains(pos))
		{
			playbtnSound();

			gamestatics.nextMenu = GameMenus.menu;
			BusMovement.isLevelFail = false;
			BusMovement.debugStamnt="loading from lvlfail pagr";
			gamestatics.LoadNextLevel();
			gamestatics.isLoading=true;
		}
		if(replayBtn.GetScreenRect().Contains(pos))
		{
			playbtnSound();
			enabletitle=false;

			iTween.MoveTo (levelFail, iTween.Hash ("x", 0, "y", -1, "z", 5,
			                                       "time",1.0f, "delay", 0f, "onComplete", "check", "onCompleteTarget",  this.gameObject));
			
			// GameMenus.game routes LoadNextLevel through checkLocking, which resets the timing
			// and loads the scene for the current mode and currentLoadedLevel, so the failed level
			// restarts.
			gamestatics.nextMenu = GameMenus.game;
			BusMovement.debugStamnt="loading from lvlfail pagr";
			gamestatics.currentLoadedLevel = gamestatics.currentLoadedLevel;
			gamestatics.LoadNextLevel();
			gamestatics.isLoading=true;
			BusMovement.isLevelFail = false;
			
			
			
			
		}

		
	}
	
	void OnGUI(){


	}
	
	
	
	void playlvlmusic(){
		

		print("play music");
		// The fail music follows the music setting, playing when it is on and stopping otherwise;
		// playbtnSound likewise follows the sound setting.
		if(gamestatics.isMusicOn){
			lvlfailmusic.GetComponent<AudioSource>().Play();
			
		}else{
			lvlfailmusic.GetComponent<AudioSource>().Stop();
		}
	}
	void playbtnSound(){
		
		if(gamestatics.isSoundOn){
			btnsound.GetComponent<AudioSource>().Play();
		}
	}


}
