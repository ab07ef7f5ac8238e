/*
 * Runs a mode-selection screen that shows one of three mode boards at a time and lets arrows step
 * between them. Start finds the scene's textures and sizes them through resize. Update passes each
 * press to CheckOnClick, then fades the boards so only the current one shows. The public methods
 * repeat the same actions without a press. Choosing a mode writes it to PlayerPrefs under the key
 * of the flight in gamestatics, saves a string under "modeselected", and moves gamestatics to the
 * level-selection menu; the back button and Android keys return to the bus menu.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class modesel : MonoBehaviour {
		private GUITexture easymode;
		private GUITexture 	mediummode;
		private GUITexture 	hardmode;
		private GUITexture	back;
		private GUITexture 	lockTex;
		private GUITexture	bg;
		private	GUITexture	arrowleft;
		private GUITexture	arrowright;
        /// <summary>
        /// Static, so it keeps the last value read by getModeUnlocked across instances; it stays -1
        /// until that method first runs.
        /// </summary>
        private static int mode = -1;
		Vector3	easymodePos	 				=	new Vector3(0.28f,0.2f,0);
		Vector3	mediummodePos	 			=	new Vector3(0.28f,0.2f,0);
		Vector3	hardmodePos				 	=	new Vector3(0.28f,0.2f,0);
		
		float	finalPosX			 		=	0.45f;
		/// <summary>
		/// Index of the mode board on show: 0 easy, 1 medium, 2 hard. The arrows keep it within
		/// 0..2, Update styles the textures from it, and it starts at 0 as the int default.
		/// </summary>
		int	currentboard;
		
	public	GUISkin			uiskin;
	private GameObject		bgmusic, btnsound, tapbtnsound;
	private bool isMouseKeyUp=false;
	
	// Use this for initialization
	void Start () {
        Input.multiTouchEnabled = true;
        bgmusic		=	GameObject.Find("BGMusic");
		// Runs before the button sounds are found because it needs only bgmusic, which is set just
		// above.
		checkBgSound();
		btnsound	=	GameObject.Find("ButtonSound");
		tapbtnsound	=	GameObject.Find("TapSound");
		
		
		
		easymode 	= 	GameObject.Find("easymode").GetComponent<GUITexture>(	);
		mediummode	=	GameObject.Find("mediummode").GetComponent<GUITexture>(	);
		hardmode	=	GameObject.Find("hardmode").GetComponent<GUITexture>(	);
		back		=	GameObject.Find("back").GetComponent<GUITexture>(	);
		bg			=	GameObject.Find("bg").GetComponent<GUITexture>(	);
		lockTex		=	GameObject.Find("lock").GetComponent<GUITexture>(	);
		// The lock texture is sized below but stays hidden; nothing in this class enables it.
		lockTex.enabled=false;
		
		// Stretches the background over the whole screen in pixels.
		bg.pixelInset		=	new Rect(0,0, Screen.width,Screen.height);

        // Each buttoncalculations call sets resize's static values from the texture's current
        // inset, so it must run just before the Rect that reads them. Width and height are both
        // divided from Screen.width, so both sides scale with screen width only.
        resize.buttoncalculations(back.gameObject.GetComponent<GUITexture>().pixelInset.width, back.gameObject.GetComponent<GUITexture>().pixelInset.height);
        back.pixelInset = new Rect(0, 0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);

        resize.buttoncalculations(easymode.gameObject.GetComponent<GUITexture>().pixelInset.width, easymode.gameObject.GetComponent<GUITexture>().pixelInset.height);
        // Every mode texture gets the same inset at the origin, so the three overlap. Update's
        // alpha values and CheckOnClick's currentboard tests decide which one counts.
        easymode.pixelInset = new Rect(0, 0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);

        resize.buttoncalculations(mediummode.gameObject.GetComponent<GUITexture>().pixelInset.width, mediummode.gameObject.GetComponent<GUITexture>().pixelInset.height);
		mediummode.pixelInset	=	new Rect(0,0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);

        resize.buttoncalculations(hardmode.gameObject.GetComponent<GUITexture>().pixelInset.width,hardmode.gameObject.GetComponent<GUITexture>().pixelInset.height);
        hardmode.pixelInset = new Rect(0, 0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);

        resize.buttoncalculations(lockTex.gameObject.GetComponent<GUITexture>().pixelInset.width, lockTex.gameObject.GetComponent<GUITexture>().pixelInset.height);
        lockTex.pixelInset = new Rect(0, 0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);

		arrowleft	=	GameObject.Find("arrowleft").GetComponent<GUITexture>(	);
        resize.buttoncalculations(arrowleft.gameObject.GetComponent<GUITexture>().pixelInset.width, arrowleft.gameObject.GetComponent<GUITexture>().pixelInset.height);
        arrowleft.pixelInset = new Rect(0, 0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);

		// Hidden at start because the board starts at 0, where there is nothing to the left.
		arrowleft.enabled	=	false;
		
		arrowright	=	GameObject.Find("arrowright").GetComponent<GUITexture>(	);
        resize.buttoncalculations(arrowright.gameObject.GetComponent<GUITexture>().pixelInset.width, arrowright.gameObject.GetComponent<GUITexture>().pixelInset.height);
        arrowright.pixelInset = new Rect(0, 0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);
		// Resets the shared selection to 0 until a mode is chosen.
		gamestatics.modeSelected=0;
        if (Input.GetMouseButtonUp(0))
        {
            isMouseKeyUp = true;
        }
		
	}
	
	/// <summary>
	/// Reads the saved mode for gamestatics.currentFlightSelected into mode. PlayerPrefs.GetInt
	/// gives 0 for a missing key, and a flight outside 1..5 leaves mode unchanged.
	/// </summary>
	void	getModeUnlocked(){
		
		switch(gamestatics.currentFlightSelected){
			case 1:
				mode	=	PlayerPrefs.GetInt(gameprefs.bus1UnlockedMode);
				
				
				
				break;
				
			case 2:
				mode	=	PlayerPrefs.GetInt(gameprefs.bus2UnlockedMode);
				break;
				
			case 3:
				mode	=	PlayerPrefs.GetInt(gameprefs.bus3UnlockedMode);
				break;
				
			case 4:
				mode	=	PlayerPrefs.GetInt(gameprefs.bus4UnlockedMode);
				break;
				
			case 5:
				mode	=	PlayerPrefs.GetInt(gameprefs.bus5UnlockedMode);
				break;
		}
		
	}
	
	/// <summary>
	/// Saves mode1 under the key of the current flight, and writes nothing for a flight outside
	/// 1..5. The value reaches disk only with a later PlayerPrefs.Save.
	/// </summary>
	void	setCurrentMode(int mode1){
		
		switch(gamestatics.currentFlightSelected){
			case 1:
				PlayerPrefs.SetInt(gameprefs.bus1UnlockedMode,mode1);
				
				break;
				
			case 2:
				PlayerPrefs.SetInt(gameprefs.bus2UnlockedMode,mode1);
				break;
				
			case 3:
				PlayerPrefs.SetInt(gameprefs.bus3UnlockedMode,mode1);
				break;
				
			case 4:
				PlayerPrefs.SetInt(gameprefs.bus4UnlockedMode,mode1);
				break;
				
			case 5:
				PlayerPrefs.SetInt(gameprefs.bus5UnlockedMode,mode1);
				break;
				
				
		}
	}
	
	/// <summary>
	/// Tests a screen-pixel point, as from Input.mousePosition, against every button in turn. Each
	/// button check tries the texture's screen rect first and HitTest second.
	/// </summary>
	void CheckOnClick( Vector2 pos ) {
		getModeUnlocked();
		if( back.GetScreenRect().Contains( pos ) || back.HitTest( pos ) ) {
			playbtnSound();
			gamestatics.nextMenu=GameMenus.bussel;
			gamestatics.LoadNextLevel();			
		}
		if( easymode.GetScreenRect().Contains( pos ) || easymode.HitTest( pos ) ) {
			// All three mode textures stay hit-testable while hidden, so a press acts only for the
			// board on show. For example, with currentboard 1, a press on the shared area runs
			// just the medium branch.
			if(currentboard==0){
				playTapSound();
				
				setCurrentMode(0);
				
				PlayerPrefs.SetString("modeselected","dub_lvl");
				
				PlayerPrefs.Save();
				// modeSelected takes the board index, here 0, which matches the mode saved above.
				gamestatics.modeSelected=currentboard;
				
				gamestatics.nextMenu=GameMenus.levelsel;
				gamestatics.LoadNextLevel();					
			}
		}
		if( mediummode.GetScreenRect().Contains( pos ) || mediummode.HitTest( pos ) ) {
			if(currentboard==1){
				playTapSound();
				
				setCurrentMode(1);
				
				PlayerPrefs.SetString("modeselected","chi_lvl");
				
				PlayerPrefs.Save();
				gamestatics.modeSelected=currentboard;
				Debug.Log("mode selected :: 1");
				
				gamestatics.nextMenu=GameMenus.levelsel;
				gamestatics.LoadNextLevel();
				PlayerPrefs.SetInt(gameprefs.bus1UnlockedMode,1);
				
			}
			
			
		}
		
		if( hardmode.GetScreenRect().Contains( pos ) || hardmode.HitTest( pos ) ) {
			if(currentboard==2){
				playTapSound();
				
				setCurrentMode(2);
				
				PlayerPrefs.SetString("modeselected","lon_lvl");
				
				PlayerPrefs.Save();
				gamestatics.modeSelected=currentboard;
				Debug.Log("mode selected :: 2");
				
				gamestatics.nextMenu=GameMenus.levelsel;
				gamestatics.LoadNextLevel();				
			}
		}
		
		// The arrows use HitTest only. For example, at board 2 the right arrow is ignored and the
		// left one moves to 1.
		if( arrowleft.HitTest( pos )) {
				if(currentboard>0){
					playbtnSound();
					currentboard--;
				}
		}
		
		if( arrowright.HitTest( pos ) ) {
				if(currentboard<2){
					playbtnSound();
					currentboard++;
					
				}
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 pos=Input.mousePosition;
        // A press is handled on button down, once per click, with the cursor position read this
        // frame.
        if (Input.GetMouseButtonDown(0))
        {
            CheckOnClick(pos);
        }
        if (Input.GetMouseButtonUp(0))
        {
            isMouseKeyUp = true;
        }

        // The current board's texture gets alpha 0.5 and the others 0, so only one shows; the
        // arrow at the end that has been reached is disabled.
        if(currentboard==0)
		 {
			Color			easyColor= easymode.color;
                    easyColor.a=0.5f;
                    easymode.color=easyColor;
			 
			Color 			mediumColor=mediummode.color;
                        mediumColor.a=0;
                        mediummode.color=mediumColor;
            Color			hardColor= hardmode.color;
                        hardColor.a=0;
                        hardmode.color=hardColor;
		    

				arrowleft.enabled=false;
				arrowright.enabled=true;

			
		}
		
		
		if(currentboard==1)
		{			
			Color 			mediumColor=mediummode.color;
			mediumColor.a=0.5f;
			mediummode.color=mediumColor;
			
			Color			easyColor= easymode.color;
			easyColor.a=0;
			easymode.color=easyColor;

            Color			hardColor= hardmode.color;
                        hardColor.a=0;
                        hardmode.color=hardColor;
		    
				arrowleft.enabled=true;
				arrowright.enabled=true;

		}
		
		
		
		if(currentboard==2)
		{
			
			Color			hardColor= hardmode.color;
			     hardColor.a=0.5f;
			       hardmode.color=hardColor;
				   Color			easyColor= easymode.color;
                    easyColor.a=0;
                    easymode.color=easyColor;

                    Color 			mediumColor=mediummode.color;
                        mediumColor.a=0;
                        mediummode.color=mediumColor;
		    
				arrowleft.enabled=true;
				arrowright.enabled=false;
			      
		
			
			
			
			
		}
		
		
		// On Android, Escape, Menu or Home sends the player back to the bus menu, as the back
		// button does.
		if(Application.platform==RuntimePlatform.Android){
				if(Input.GetKey(KeyCode.Escape)||Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Home)){
					gamestatics.nextMenu=GameMenus.bussel;
					gamestatics.LoadNextLevel();
				}
		}
	}


		/// <summary>
		/// Button sounds play only when gamestatics.isSoundOn is set; the AudioSource is fetched on
		/// each call.
		/// </summary>
		private void playbtnSound(){
			if(gamestatics.isSoundOn){
				btnsound.GetComponent<AudioSource>().Play();
			}
		}
		
		/// <summary>
		/// Plays or stops the background track according to gamestatics.isMusicOn; calling Play on
		/// a source that is already playing restarts it from the start.
		/// </summary>
		private	void	checkBgSound(){
			if(gamestatics.isMusicOn)
			{
				bgmusic.GetComponent<AudioSource>().Play();
			}else{
				bgmusic.GetComponent<AudioSource>().Stop();
			}
		}
		
		private void playTapSound(){
			if(gamestatics.isSoundOn){
				tapbtnsound.GetComponent<AudioSource>().Play();
			}
		}


		/// <summary>
		/// Does what an easy-board press does in CheckOnClick, but with no currentboard check, so
		/// it acts whatever board is showing; modeSelected still takes currentboard.
		/// </summary>
		public	void	Easymode	(){
			playTapSound();
			
			setCurrentMode(0);
			
			PlayerPrefs.SetString("modeselected","dub_lvl");
			
			PlayerPrefs.Save();
			gamestatics.modeSelected=currentboard;
			Debug.Log("mode selected :: 0");
			
			gamestatics.nextMenu=GameMenus.levelsel;
			gamestatics.LoadNextLevel();
		}
		
		public	void	Mediummode	(){
			playTapSound();
			
			setCurrentMode(1);
			
			PlayerPrefs.SetString("modeselected","chi_lvl");
			
			PlayerPrefs.Save();
			gamestatics.modeSelected=currentboard;
			Debug.Log("mode selected :: 1");
			
			gamestatics.nextMenu=GameMenus.levelsel;
			gamestatics.LoadNextLevel();	
			
			PlayerPrefs.SetInt(gameprefs.bus1UnlockedMode,1);
			
		}
		
		public	void	Hardmode	(){
			playTapSound();
			
			setCurrentMode(2);
			
			PlayerPrefs.SetString("modeselected","lon_lvl");
			
			PlayerPrefs.Save();
			
			gamestatics.modeSelected=currentboard;
			Debug.Log("mode selected :: 2");
			
			gamestatics.nextMenu=GameMenus.levelsel;
			gamestatics.LoadNextLevel();	
		}
		
		
		
		/// <summary>
		/// Uses the same bounds as the arrow presses in CheckOnClick: the board moves only within
		/// 0..2, and the sound plays only when it moves.
		/// </summary>
		public void LeftArrow(){
					if(currentboard>0){
						playbtnSound();
						currentboard--;
					}
		}
		
		public	void	RightArrow(){
					if(currentboard<2){
						playbtnSound();
						currentboard++;
					
					}
		}
}
