/*
 * Runs a vehicle-selection menu in which five vehicles, each with a lock overlay and a buy button,
 * are paged through one at a time. gameprefs holds PlayerPrefs key strings and three per-level
 * time tables. flightsel's Start finds the scene objects by name, resizes their GUITextures and
 * sets each lock and buy overlay from gamestatics. Update and CheckOnClick then use the arrows to
 * move the 1-based currentVisibleFlight, slide objects with iTween and rebuild the stat bars. A
 * buy tap spends the "Score" coins or opens the shop, and a tap on the selection area stores the
 * choice and loads the next menu. OnGUI draws the coin count, the stat labels and a hint for buses
 * 2 to 5.
 */
using UnityEngine;
/// <summary>
/// Each key string equals its own field name, so a key can be typed either way. Buy state is stored
/// as the strings "true" or "false" rather than as ints.
/// </summary>
public static class gameprefs
{
	
	public static string bus1Bought="bus1Bought";   public static string bus2Bought="bus2Bought";        
	public static string bus3Bought="bus3Bought";   public static string bus4Bought="bus4Bought";    
	public static string bus5Bought="bus5Bought"; 

	public static string bus1UnlockedLevelMode0="bus1UnlockedLevelMode0";
	public static string bus2UnlockedLevelMode0="bus2UnlockedLevelMode0";
	public static string bus3UnlockedLevelMode0="bus3UnlockedLevelMode0";
	public static string bus4UnlockedLevelMode0="bus4UnlockedLevelMode0";
	public static string bus5UnlockedLevelMode0="bus5UnlockedLevelMode0";

	public static string bus1UnlockedLevelMode1="bus1UnlockedLevelMode1";
	public static string bus2UnlockedLevelMode1="bus2UnlockedLevelMode1";
	public static string bus3UnlockedLevelMode1="bus3UnlockedLevelMode1";
	public static string bus4UnlockedLevelMode1="bus4UnlockedLevelMode1";
	public static string bus5UnlockedLevelMode1="bus5UnlockedLevelMode1";

	public static string bus1UnlockedLevelMode2="bus1UnlockedLevelMode2";
	public static string bus2UnlockedLevelMode2="bus2UnlockedLevelMode2";
	public static string bus3UnlockedLevelMode2="bus3UnlockedLevelMode2";
	public static string bus4UnlockedLevelMode2="bus4UnlockedLevelMode2";
	public static string bus5UnlockedLevelMode2="bus5UnlockedLevelMode2";

	 /// <summary>
	 /// There is no bus1Unlocked key; checkFlightUnlock lets bus 1 through in its default case.
	 /// </summary>
	 public static string bus2Unlocked="bus2Unlocked";	
	 public static string bus3Unlocked="bus3Unlocked";      
	 public static string bus4Unlocked="bus4Unlocked";        
	 public static string bus5Unlocked="bus5Unlocked";  

	 public static string bus1UnlockedMode="bus1UnlockedMode";	
	 public static string bus2UnlockedMode="bus2UnlockedMode";      
	 public static string bus3UnlockedMode="bus3UnlockedMode";        
	 public static string bus4UnlockedMode="bus4UnlockedMode";
	public static string bus5UnlockedMode="bus5UnlockedMode";        

	public static string controlmode="controlmode";

	/// <summary>
	/// Each of the three tables holds 20 entries, so indexes 0 to 19 are valid.
	/// </summary>
	public static float[] lonlevelTime={1.2f,1.4f,2.2f,1.8f,1.2f,1.8f,2.2f,1.5f,1.21f,1.35f,
		1.5f,2.2f,4.71f,2.8f,4f,6.6f,6f,6.8f,13.81f,15f};

	public static float[] dublevelTime={3f,1.2f,1.8f,2.8f,3.8f,4.8f,6.3f,6.12f,5.71f,10.35f,
		12.5f,13.2f,12.71f,12.01f,12.21f,12.6f,12f,12.8f,12.81f,12f};

	public static float[] chiclevelTime = {0.4f,1.8f,1.4f,1.26f,2.6f,4.8f,3.36f,1.5f,4.5f,1.58f,
	2.5f,2f,2.2f,2.46f,5.21f,3.25f,3.2f,3.24f,2.2f,13.2f};
}
/// <summary>
/// Lives in the selection scene and depends on scene objects found by exact name in Start. These
/// include "1".."5", "1lock".."5lock", "1Buy".."5Buy", "back_bussel", "arrowleft", "arrowright",
/// "accelbox", "steerbox", "healthbox", "alpha", "panel" and "panelgrp".
/// </summary>
public class flightsel : MonoBehaviour {

		GameObject bgmusic;
		GameObject btnsound;
	GameObject UnlockedSound;
		GUITexture back;
		 public GUISkin uiskin;
		public static string selectedtruck;
		GameObject panelGrp;
		GUITexture arrowleft;
		GUITexture arrowright;
		GUITexture accelbox;
		GUITexture steerbox;
		GUITexture healthbox;
		bool isMouseKeyUp;
		GUITexture alpha;
		GameObject panel;

		int currentId;
		bool _bus2;bool _bus3;bool _bus4;bool _bus5;
		GameObject backbtnsound;GameObject tapbtnsound;
		GUITexture innerbox;
		GameObject healthind,steerind,accelind;
		bool btnPressed;
		Vector3 panelgrpPos=new Vector3(0,0,3);

		/// <summary>
		/// Index i holds bus number i+1, so every lookup by currentVisibleFlight subtracts one.
		/// </summary>
		GameObject[] flight=new GameObject[5];
		GameObject[] locks=new GameObject[5];
		GameObject[] buy=new GameObject[5];

		/// <summary>
		/// The flight positions move 3D objects in world units, while the lock and buy positions
		/// move GUITextures, which are placed in viewport units from 0 to 1. The left and right
		/// values park the objects off screen, and z only sets draw order for the GUITextures.
		/// </summary>
		Vector3 showFlightPos=new Vector3(-10,2,0);
		Vector3 leftFlightPos=new Vector3(-80,2,0);
		Vector3 rightFlightPos=new Vector3(120,2,0);
		Vector3 showLockPos=new Vector3(0.5f,0.4f,0);
		Vector3 leftLockPos=new Vector3(-1.5f,0.4f,0);
		Vector3 rightLockPos=new Vector3(1.5f,0.4f,0);
		Vector3 showBuyPos=new Vector3(0.745f,0.68f,3);
		Vector3 rightBuyPos=new Vector3(1.5f,0.65f,0);
		Vector3 leftBuyPos=new Vector3(-1.5f,0.65f,0);
		public string[] flightNames={"Bus1","Bus2","Bus3","Bus4","Bus5"};
		/// <summary>
		/// Stays within 1 to 5, because the arrows stop moving at either end.
		/// </summary>
		int currentVisibleFlight=1;
	// Use this for initialization
	void Start () {
	
		Input.multiTouchEnabled=true;
		// The screen always opens on bus 1, whatever was chosen before.
		currentVisibleFlight=1;
		// The unlock state is read before the loops below query checkToUnlockFlight,
		// checkBoughtStatus and checkLockedStatus.
		gamestatics.getunlockedFlight();
		UnlockedSound=GameObject.Find("UnlockedSound");
		// Scene objects named "1" to "5" fill flight[0] to flight[4].
		for(int i=0;i<5;i++)
		{
			string name=(i+1).ToString();
			flight[i]=GameObject.Find(name);
		}
		// With currentVisibleFlight at 1, this reaches the default case and has no effect on
		// stored prefs.
		checkFlightUnlock();
		for(int i=0;i<5;i++)
		{
			string lockName=(i+1).ToString()+"lock";
			
			print (lockName);
			string buyName=(i+1).ToString()+"Buy";
			print (lockName);
			GameObject lockObj=GameObject.Find(lockName);
			if(lockObj==null)
			{
				print("texture not found");
			}
		
			locks[i]=lockObj;
			// buttoncalculations writes the shared statics yResizeVal and finalVariationResolution
			// from this texture's original inset. The next statement must read them before another
			// texture's call overwrites them. Both sides divide Screen.width, so the inset scales
			// with screen width only.
			resize.buttoncalculations(locks[i].gameObject.GetComponent<GUITexture>().pixelInset.width,
	     		locks[i].gameObject.GetComponent<GUITexture>().pixelInset.height);
		    	locks[i].gameObject.GetComponent<GUITexture>().pixelInset =
			new Rect(0, 0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);
			buy[i]=GameObject.Find(buyName);
			resize.buttoncalculations(buy[i].gameObject.GetComponent<GUITexture>().pixelInset.width,
	     		buy[i].gameObject.GetComponent<GUITexture>().pixelInset.height);
		    buy[i].gameObject.GetComponent<GUITexture>().pixelInset =
			new Rect(0, 0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);
			int j=i+1;
			// If the bus is unlocked by score or already bought, its lock is hidden, and its buy
			// button shows only while unbought. For example, bus 3 unlocked but not bought has no
			// lock and a visible buy button. A bus with checkLockedStatus true also hides its lock
			// but leaves the buy button as it was.
			if(gamestatics.checkToUnlockFlight(j)||gamestatics.checkBoughtStatus(j))
			{
				locks[i].GetComponent<GUITexture>().enabled=false;
				print(" flight"+gamestatics.checkBoughtStatus(j));
				if(gamestatics.checkBoughtStatus(j)) {
					print("flight buy is enabled"+j);
	        		buy[i].GetComponent<GUITexture>().enabled=false;
				}
				else {
	        		buy[i].GetComponent<GUITexture>().enabled=true;
				}
			}
			else if(gamestatics.checkLockedStatus(j))
			{
				locks[i].GetComponent<GUITexture>().enabled=false;
			}
			else
			{
				locks[i].GetComponent<GUITexture>().enabled=true;
			}
		}

		gamestatics.currentMenu=1;
		back=GameObject.Find("back_bussel").GetComponent<GUITexture>();
			resize.buttoncalculations(back.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                          back.gameObject.GetComponent<GUITexture>().pixelInset.height);
		back.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution);
		
	
		arrowleft=GameObject.Find("arrowleft").GetComponent<GUITexture>();
			resize.buttoncalculations(arrowleft.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                          arrowleft.gameObject.GetComponent<GUITexture>().pixelInset.height);
		arrowleft.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution);
		// Hidden at start because bus 1 is shown, although Update resets both arrows every frame
		// anyway.
		arrowleft.gameObject.SetActive(false);
		
		arrowright=GameObject.Find("arrowright").GetComponent<GUITexture>();
			resize.buttoncalculations(arrowright.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                          arrowright.gameObject.GetComponent<GUITexture>().pixelInset.height);
		arrowright.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution);
		
		accelbox=GameObject.Find("accelbox").GetComponent<GUITexture>();
        resize.buttoncalculations(accelbox.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                          accelbox.gameObject.GetComponent<GUITexture>().pixelInset.height);
		accelbox.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution);
		
		steerbox=GameObject.Find("steerbox").GetComponent<GUITexture>();
        resize.buttoncalculations(steerbox.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                          steerbox.gameObject.GetComponent<GUITexture>().pixelInset.height);
		steerbox.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution);
		
		healthbox=GameObject.Find("healthbox").GetComponent<GUITexture>();
        resize.buttoncalculations(healthbox.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                          healthbox.gameObject.GetComponent<GUITexture>().pixelInset.height);
		healthbox.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution);
		
		alpha=GameObject.Find("alpha").GetComponent<GUITexture>();
			resize.buttoncalculations(alpha.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                          alpha.gameObject.GetComponent<GUITexture>().pixelInset.height);
		alpha.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution);
		
		
		 bgmusic=GameObject.Find("BGMusic_flightsel");
		checkBgSound();
		 btnsound=GameObject.Find("ButtonSound");
		backbtnsound=GameObject.Find("BackButtonSound");
		 tapbtnsound=GameObject.Find("TapSound");
		panel=GameObject.Find("panel");
		// Both groups slide in over 0.5 s. When the panelgrp move finishes, iTween sends the
		// message "check" to this gameObject.
		iTween.MoveTo(panel.gameObject,iTween.Hash("x",panelgrpPos.x,"time",0.5f,"delay",0f));
		panelGrp=GameObject.Find("panelgrp");
		
		iTween.MoveTo(panelGrp.gameObject,iTween.Hash("x",panelgrpPos.x,"y",panelgrpPos.y,"z",panelgrpPos.z,"time",0.5f,"delay",0f,"oncomplete","check","oncompletetarget",gameObject));
		
		playbtnSound();
		// Only bus 1 and its overlays slide into view; the lock and buy overlays take 0.6 s
		// against the vehicle's 0.5 s.
		iTween.MoveTo(flight[0],showFlightPos,0.5f);
		iTween.MoveTo(locks[0],showLockPos,0.6f);
		iTween.MoveTo(buy[0],showBuyPos,0.6f);
		displayParameters();
		if(Input.GetMouseButtonUp(0))
		{
			isMouseKeyUp=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
					// mousePosition is in screen pixels with the origin at the bottom left, the
					// same space GetScreenRect and HitTest use.
					Vector2 pos=Input.mousePosition;
					if(Input.GetMouseButtonDown(0))
					{
						CheckOnClick(pos);
						// Runs after CheckOnClick, so it records the bus shown after any arrow tap
						// in the same click.
						gamestatics.currentFlightSelected=currentVisibleFlight;
					}
			if(Input.GetMouseButtonUp(0))
			{
				isMouseKeyUp=true;
			}
		// Each arrow is hidden at its end of the 1 to 5 range, which CheckOnClick relies on
		// through isActiveAndEnabled.
		if(currentVisibleFlight==5)
		{
			arrowright.gameObject.SetActive(false);
		}
		else
		{
			arrowright.gameObject.SetActive(true);
		}
		if(currentVisibleFlight==1)
		{
			arrowleft.gameObject.SetActive(false);
		}
		else
		{
			arrowleft.gameObject.SetActive(true);
		}

		if(Application.platform==RuntimePlatform.Android)
		{

			// GetKey stays true on every frame the key is held, so this branch runs again on each
			// such frame until the scene changes.
			if(Input.GetKey(KeyCode.Home)||Input.GetKey(KeyCode.Escape)||Input.GetKey(KeyCode.Menu))
			{
				playBackbtnSound();
				gamestatics.nextMenu=GameMenus.menu;
				gamestatics.LoadNextLevel();
			}
			
		}
	}
	
	/// <summary>
	/// Builds a parent object holding i instances of the "innerbox" resource, placed left to right.
	/// Returning the parent lets displayParameters remove the whole bar by destroying one object,
	/// which also destroys its children.
	/// </summary>
	GameObject giveTextures(int i,Vector3 pos)
	{
		GameObject empty=new GameObject();
		empty.transform.position=new Vector3(0,0,0);
		
		GameObject[] obj=new GameObject[i];
		
		for(int j=0;j<i;j++)
		{
			GameObject go=Instantiate(Resources.Load("innerbox")) as GameObject;
			resize.buttoncalculations(go.GetComponent<GUITexture>().pixelInset.width,
			              go.GetComponent<GUITexture>().pixelInset.height);
			go.gameObject.GetComponent<GUITexture>().pixelInset =
			new Rect(0, 0, Screen.width / resize.yResizeVal, Screen.width / resize.finalVariationResolution);
			// Bars step 0.015 viewport units in x from pos.x. For example, i=3 at pos.x 0.6 gives
			// 0.615, 0.63 and 0.645, all raised 0.015 in y and drawn at z 4.
			float x=pos.x+(j+1)*0.015f;
			go.transform.position=new Vector3(x,pos.y+0.015f,4);
			obj[j]=go;
			
			obj[j].transform.parent=empty.transform;
		}	
		empty.transform.position=new Vector3(0,0,0);
		return empty;
	}
	
	/// <summary>
	/// Destroys the previous three bars before building new ones, so repeated paging does not stack
	/// them. Bar counts for accel, steer and health are 1/2/1, 2/3/2, 3/4/3, 5/4/4 and 6/5/5 for
	/// buses 1 to 5. Any other value of currentVisibleFlight builds no bars.
	/// </summary>
	void displayParameters()
	{
		
		if(accelind!=null)
		{
			Destroy(accelind);
		}
		if(steerind!=null)
		{
			Destroy(steerind);
		}
		if(healthind!=null)
		{
			Destroy(healthind);
		}
		switch (currentVisibleFlight){
		case 1:
		
			accelind =giveTextures(1,accelbox.transform.position);
			steerind =giveTextures(2,steerbox.transform.position);
			healthind =giveTextures(1,healthbox.transform.position);
			break;
		case 2:
		
			accelind =giveTextures(2,accelbox.transform.position);
			steerind =giveTextures(3,steerbox.transform.position);
			healthind =giveTextures(2,healthbox.transform.position);
			break;
		case 3:

			accelind =giveTextures(3,accelbox.transform.position);
			steerind =giveTextures(4,steerbox.transform.position);
			healthind =giveTextures(3,healthbox.transform.position);
			break;
		case 4:

			accelind =giveTextures(5,accelbox.transform.position);
			steerind =giveTextures(4,steerbox.transform.position);
			healthind =giveTextures(4,healthbox.transform.position);
			break;
		case 5:
		
			accelind =giveTextures(6,accelbox.transform.position);
			steerind =giveTextures(5,steerbox.transform.position);
			healthind =giveTextures(5,healthbox.transform.position);
			break;
			
		}
	}
	
	void CheckOnClick(Vector2 pos)
	{

		// The back tap acts only while the loaded level is named "bussel".
		if(back.GetScreenRect().Contains(pos)||back.HitTest(pos))
		{
			if(Application.loadedLevelName=="bussel")
			{
				playBackbtnSound();
			gamestatics.nextMenu=GameMenus.menu;
			gamestatics.LoadNextLevel();
			}
		}
		if(arrowleft.GetScreenRect().Contains(pos)||arrowleft.HitTest(pos))
		{
			// Prevents a hidden arrow at either end of the range from paging.
			if(arrowleft.isActiveAndEnabled)
			{
				print ("left clicked");
				playbtnSound();
				if(currentVisibleFlight>1)
				{
					// The shown bus leaves to the right and the previous one enters. For example,
					// at 3, index 2 slides right, the value becomes 2, and index 1 slides to the
					// show positions.
					iTween.MoveTo(flight[currentVisibleFlight-1],rightFlightPos,1.5f);
					iTween.MoveTo(locks[currentVisibleFlight-1],rightLockPos,1.6f);
						iTween.MoveTo(buy[currentVisibleFlight-1],rightBuyPos,1.6f);	
					currentVisibleFlight--;

					iTween.MoveTo(flight[currentVisibleFlight-1],showFlightPos,1.5f);
					iTween.MoveTo(locks[currentVisibleFlight-1],showLockPos,1.6f);
						iTween.MoveTo(buy[currentVisibleFlight-1],showBuyPos,1.6f);
					displayParameters();
				}
			}
		}
		//arrowright
		if(arrowright.GetScreenRect().Contains(pos)||arrowright.HitTest(pos))
		{	
			if(arrowright.isActiveAndEnabled)
			{
				print("right clicked");
				playbtnSound();
				if(currentVisibleFlight<5)
				{
					// This mirrors the left arrow: the shown bus leaves to the left and the next
					// one enters from the right.
					iTween.MoveTo(locks[currentVisibleFlight-1],leftLockPos,1.6f);
					iTween.MoveTo(buy[currentVisibleFlight-1],leftBuyPos,1.6f);
					iTween.MoveTo(flight[currentVisibleFlight-1],leftFlightPos,1.5f);
					currentVisibleFlight++;
					
					iTween.MoveTo(flight[currentVisibleFlight-1],showFlightPos,1.5f);
					iTween.MoveTo(locks[currentVisibleFlight-1],showLockPos,1.6f);
					iTween.MoveTo(buy[currentVisibleFlight-1],showBuyPos,1.6f);
					displayParameters();
				}
			}
		}
		// Reads currentVisibleFlight after any arrow handling above, so it checks the buy button
		// of the bus now in view.
		int currentvisibleBuyIndex=currentVisibleFlight-1;
		if(buy[currentvisibleBuyIndex].GetComponent<GUITexture>().enabled && buy[currentvisibleBuyIndex].GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{	
			playbtnSound();
				
				// A bus that meets its unlock condition is bought with coins. Otherwise the tap
				// opens the shop for this bus.
				if(gamestatics.checkToUnlockFlight(currentVisibleFlight))
				{
					int totalCoinsUsed=PlayerPrefs.GetInt("UsedScore");
					int thisBusScore=gamestatics.UnlockScore(currentVisibleFlight);
					
					int totalScore=PlayerPrefs.GetInt("Score");
					// Running total of coins spent, kept in "UsedScore" separately from the
					// spendable "Score".
					int currentBusUnlockScore=totalCoinsUsed+thisBusScore;
				// For example, with Score 500, a cost of 300 and UsedScore 100, this gives Score
				// 200 and UsedScore 400. If Score is below the cost, only the button sound plays
				// and nothing is stored.
				if(totalScore>=thisBusScore)
				{	
					gamestatics.unlockFlight(currentVisibleFlight);
	        		buy[currentVisibleFlight-1].GetComponent<GUITexture>().enabled=false;
					totalScore=totalScore-thisBusScore;
						PlayerPrefs.SetInt("UsedScore",currentBusUnlockScore);
					
						print("Score after buying:"+totalScore);
					PlayerPrefs.SetInt("Score",totalScore);
					PlayerPrefs.Save();
				}
			}
			else
			{
                gamestatics.currentFlightSelected = currentVisibleFlight;
                gamestatics.nextMenu = GameMenus.shop;
				gamestatics.LoadNextLevel();
				
			}
		}
		else if(alpha.GetScreenRect().Contains(pos)||alpha.HitTest(pos))
		{
				// Selection goes ahead only for bus 1 or for a bus whose Bought key is "true".
				if(checkFlightUnlock())
				{
					playTapSound();
					print("current selected flight"+currentVisibleFlight);
					BusMovement.selectedtruck="bus"+currentVisibleFlight;
					gamestatics.currentFlightSelected=currentVisibleFlight;
					gamestatics.nextMenu=GameMenus.modesel;
					gamestatics.LoadNextLevel();
					PlayerPrefs.SetInt("BusSelected",currentVisibleFlight);
					// Stored as "BUS" plus the number plus "_N"; bus 3 gives "BUS3_N".
					PlayerPrefs.SetString("selectedbus","BUS"+currentVisibleFlight+"_N");
				    PlayerPrefs.Save();
				}
		}
	}
	/// <summary>
	/// Returns true for bus 1 and for any value outside 2 to 5. Buses 2 to 5 pass only when their
	/// Bought key holds exactly "true".
	/// </summary>
	bool checkFlightUnlock()
	{
		bool flightUnlock=false;
		switch(currentVisibleFlight){
		case 2:
			if(PlayerPrefs.GetString(gameprefs.bus2Bought)=="true")
			{
			Debug.Log("FlightUNlIck:"+PlayerPrefs.GetString(gameprefs.bus2Unlocked));
				flightUnlock=true;
			}
			break;
		case 3:
			if(PlayerPrefs.GetString(gameprefs.bus3Bought)=="true")
			{
				flightUnlock=true;
				// A side effect for bus 3 only: setting "bus3Buy" to 1 stops OnGUI's "Gain" hint
				// for bus 3.
				PlayerPrefs.SetInt("bus3Buy",1);
			}
			break;
		case 4:
			if(PlayerPrefs.GetString(gameprefs.bus4Bought)=="true")
			{
				flightUnlock=true;
			}
			break;
		case 5:
			if(PlayerPrefs.GetString(gameprefs.bus5Bought)=="true")
			{
				flightUnlock=true;
			}
			break;
		default:
			flightUnlock=true;
			break;
		}
		return flightUnlock;
	}
	/// <summary>
	/// Reads PlayerPrefs on every GUI pass, so the coin count shows a purchase at once. Font size
	/// is tied to screen height, about 36 px at 720 px.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = uiskin;
		GUI.color=Color.white;
		GUI.skin.label.fontSize=Screen.height/20;
		float x=Screen.width/2.5f;
		float y=Screen.height/8.2f;

        GUI.skin.label.fontSize = Screen.height / 20;
	
        
		GUI.Label(new Rect(x, y, x + 300, y + 100), "Tap to Select");


		float coinsX=Screen.width/6.5f;
		float coinsY=Screen.height/5f;
		int score =PlayerPrefs.GetInt("Score");
		GUI.Label(new Rect(coinsX,coinsY,coinsX+300,coinsY+100), "Coins : " + score.ToString());

        float statsX = Screen.width / 1.6f;

        // Converts each box's viewport y into a GUI y in pixels using fixed factors. For example,
        // a height of 720 and accelbox y 0.5 give accelY of about 248.3.
        float accelY = Screen.height * accelbox.transform.position.y/1.45f;
        float steerY = Screen.height * steerbox.transform.position.y*1.065f;
        float healthY = Screen.height * healthbox.transform.position.y* 1.65f;

        GUI.Label(new Rect(statsX, accelY, statsX+300, accelY+ 100), "Accel");
        GUI.Label(new Rect(statsX, steerY, statsX + 300, steerY + 100), "Steer");
        GUI.Label(new Rect(statsX, healthY, statsX + 300, healthY + 100), "Health");

		x=Screen.width/6f;
		y=Screen.height/1.4f;
		GUI.skin.label.fontSize=Screen.height/20;
		// For buses 2 to 5, one of two hints is drawn. "Gain" shows when Unlocked is "false" and
		// both bus{n}Buy and SpendAmt{n} are 0. "Spend" shows when Bought is "false" and
		// SpendAmt{n} is 1. Any other combination, and bus 1, shows no hint.
		if(currentVisibleFlight==2)
		{
		if((PlayerPrefs.GetString(gameprefs.bus2Unlocked)=="false")&&(PlayerPrefs.GetInt("bus2Buy")==0)&&(PlayerPrefs.GetInt("SpendAmt2")==0))
		{
				GUI.Label(new Rect(x,y,x+300,y+400),"Gain "+gamestatics.bus2Score.ToString()+" Coins to UnLock");
		}
		else if((PlayerPrefs.GetString(gameprefs.bus2Bought)=="false")&&(PlayerPrefs.GetInt("SpendAmt2")==1))
		{
			GUI.Label(new Rect(x,y,x+300,y+400),"Spend "+gamestatics.bus2Score.ToString()+" Coins to buy ");
		}
		}
		if(currentVisibleFlight==3)
		{
		if((PlayerPrefs.GetString(gameprefs.bus3Unlocked)=="false")&&(PlayerPrefs.GetInt("bus3Buy")==0)&&(PlayerPrefs.GetInt("SpendAmt3")==0))
		{
				
				GUI.Label(new Rect(x,y,x+300,y+400),"Gain "+gamestatics.bus3Score.ToString()+" Coins to UnLock");		
		}
		else if((PlayerPrefs.GetString(gameprefs.bus3Bought)=="false")&&(PlayerPrefs.GetInt("SpendAmt3")==1))
		{
			GUI.Label(new Rect(x,y,x+300,y+400),"Spend "+gamestatics.bus3Score.ToString()+" Coins to buy");
		}
		}
		if(currentVisibleFlight==4)
		{
		if(PlayerPrefs.GetString(gameprefs.bus4Unlocked)=="false"&&(PlayerPrefs.GetInt("bus4Buy")==0)&&(PlayerPrefs.GetInt("SpendAmt4")==0))
		{
				GUI.Label(new Rect(x,y,x+300,y+400),"Gain "+gamestatics.bus4Score.ToString()+" Coins to UnLock");
		}
		else if((PlayerPrefs.GetString(gameprefs.bus4Bought)=="false")&&(PlayerPrefs.GetInt("SpendAmt4")==1))
		{
			GUI.Label(new Rect(x,y,x+300,y+400),"Spend "+gamestatics.bus4Score.ToString()+" Coins to buy");
		}										
		}
		if(currentVisibleFlight==5)																																							
		{
		if(PlayerPrefs.GetString(gameprefs.bus5Unlocked)=="false"&&(PlayerPrefs.GetInt("bus5Buy")==0)&&(PlayerPrefs.GetInt("SpendAmt5")==0))
		{
			
			
				GUI.Label(new Rect(x,y,x+300,y+400),"Gain "+gamestatics.bus5Score.ToString()+" Coins to UnLock");
				
		}
		else if((PlayerPrefs.GetString(gameprefs.bus5Bought)=="false")&&(PlayerPrefs.GetInt("SpendAmt5")==1))
		{
			GUI.Label(new Rect(x,y,x+300,y+400),"Spend "+gamestatics.bus5Score.ToString()+" Coins to buy");
		}	
		}
	}
	
	/// <summary>
	/// Each sound helper plays only when gamestatics.isSoundOn is set.
	/// </summary>
	void playbtnSound()
	{
		if(gamestatics.isSoundOn)
		btnsound.GetComponent<AudioSource>().Play();
	}
	void playUnlockedSound()
	{
		if(gamestatics.isSoundOn)
			UnlockedSound.GetComponent<AudioSource>().Play();
	}
	void playTapSound()
	{
		if(gamestatics.isSoundOn)
			tapbtnsound.GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Called once from Start, so a change to isMusicOn made while this screen is open is not
	/// applied until the scene loads again.
	/// </summary>
	void checkBgSound()
	{
		if(gamestatics.isMusicOn)
		{
			bgmusic.GetComponent<AudioSource>().Play();
		}
		else
		{
			bgmusic.GetComponent<AudioSource>().Stop();
		}
	}
	void playBackbtnSound()
	{
		if(gamestatics.isSoundOn)
			backbtnsound.GetComponent<AudioSource>().Play();
	}
}
