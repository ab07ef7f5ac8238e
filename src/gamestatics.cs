/*
 * Holds the game's shared static state and the PlayerPrefs logic for buses, levels, scores and
 * scene changes. Screens set nextMenu and call LoadNextLevel, which either loads a named scene or,
 * for the game entry, goes through checkLocking to build the level scene name from modeSelected
 * and currentLoadedLevel. When a level ends, levelEndTime is set first. Then calculateScore saves
 * the best per-level score, rebuilds the summed "Score" total and checks the next bus threshold,
 * and unlockNextLevel raises the saved unlocked level. Bus ownership and unlock state live in
 * PlayerPrefs as the string "true" under gameprefs keys.
 */
using UnityEngine;
using System;

public static class gamestatics {
	
	/// <summary>
	/// currentLoadedLevel is 1-based: scene names use it as is, while score keys and level time
	/// arrays use currentLoadedLevel-1.
	/// </summary>
	public static int currentLoadedLevel=1,
	currentMenu;
	
	public static GameMenus nextMenu;
	
	public static int currentUnlockedFlight,
	currentFlightSelected;
	
	public static int modeSelected;
	
	public static float levelStartTime,
	levelEndTime,pauseTime;

	public static bool justUnlocked,
	isLoading,
	isMusicOn=true,
	isSoundOn=true;
	
	/// <summary>
	/// These are the score totals a bus needs before checkToUnlockFlight or UnlockScore treat it as
	/// reachable; bus 1 needs none.
	/// </summary>
	public static int bus2Score=30000,
	bus3Score=60000,
	bus4Score=100000,
	bus5Score=150000;
	
	/// <summary>
	/// The bought flags are checked from bus 5 down, so the highest bought bus wins; for example,
	/// with buses 1, 2 and 4 bought the result is 4. If no bus is bought, currentUnlockedFlight
	/// keeps its prior value.
	/// </summary>
	public static int	getunlockedFlight(){
		
		if(PlayerPrefs.GetString(gameprefs.bus5Bought)=="true"){

			currentUnlockedFlight=5;
		}
		else if(PlayerPrefs.GetString(gameprefs.bus4Bought)=="true"){
			
			currentUnlockedFlight=4;
		}
		else if(PlayerPrefs.GetString(gameprefs.bus3Bought)=="true"){
			
			currentUnlockedFlight=3;
		}
		else if(PlayerPrefs.GetString(gameprefs.bus2Bought)=="true"){
			
			currentUnlockedFlight=2;
		}
		else if(PlayerPrefs.GetString(gameprefs.bus1Bought)=="true"){
			
			currentUnlockedFlight=1;
		}
		
		
		return currentUnlockedFlight;
	}
	
	public 	static double levelCompletedTime=0;
	
	//reset all the defalut values before leveling is loaded
	public static void resetDefaults(){
		
		// The timing values are cleared only while multitouch.controls exists; otherwise they keep
		// the last level's values.
		if(multitouch.controls!=null){
			
			BusMovement.camViewValue=0;
			
			levelStartTime=0;
			levelEndTime=0;
			
			levelCompletedTime=0;
		}
		
	}
	
	public static void LoadNextLevel() {
		// Only some entries load a scene here: help, mode and the selection entries do nothing,
		// and game goes to checkLocking so the level scene matches the selected mode.
		switch(nextMenu) {
			
		case GameMenus.menu: 
			Application.LoadLevel("menu");
			break;
			
		case GameMenus.options: 
			
			Application.LoadLevel("options");
			break;
			
		case GameMenus.settings: 
			
			Application.LoadLevel("settings");
			break;
			
		case GameMenus.help: 
			break;
			
		case GameMenus.mode: 
			break;
			
		case GameMenus.flighselection: 
			break;
			
		case GameMenus.Flight1selection: 
			break;
			
		case GameMenus.game: 
			checkLocking();
			break;
			
		case GameMenus.levelcomplete: 
		
			Application.LoadLevel("levelcomplete");
			break;
			
		case GameMenus.levelfail: 
			
			Application.LoadLevel("levelfail");
			break;
			
		default: 
			break;
		}
	}
	

	public static void calculateScore() {
		
		// The elapsed time is divided by 60 and rounded to two places, so 90 becomes 1.5.
		float seconds = Mathf.Abs(levelEndTime/60.0f);
		
		levelCompletedTime = System.Math.Round(seconds,2);
		
		int bestscore=0;
		int currentlevel = currentLoadedLevel-1;
		
		
		string mode=PlayerPrefs.GetString("modeselected");
		int selectedBUS=PlayerPrefs.GetInt("BusSelected");
		// This key joins "bus", the selected bus, the saved mode string and the index with no
		// separator, so it only matches the per-mode keys summed below if the saved mode string has
		// that same form, such as "dub_lvl".
		string keyscore = "bus"+ selectedBUS+ mode+ currentlevel.ToString() + "score";
		int existingscore = PlayerPrefs.GetInt(keyscore);
		
		
		int crashscore=0;
		float tottime=getLevelTime(currentLoadedLevel-1);
		// The score comes only from the health slider: a slider value of 80 gives 80*50+5000 =
		// 9000.
		float healthstatus=(BusCollideSlider.Instance._healthSlider.value*50);
		
		
		crashscore= (int ) ( healthstatus+5000);
		
		
		// The best score is kept per key, so a lower run still shows the stored best on the
		// completion screen.
		if(crashscore > existingscore) {
			PlayerPrefs.SetInt(keyscore, crashscore);
			LevelCmptd.currentLevelScore=crashscore;
		}
		else{
			LevelCmptd.currentLevelScore = PlayerPrefs.GetInt(keyscore);
		}
		
		// This sums every saved per-level score over buses 1 to 5, the three modes and indices 0
		// to 19, which is 300 keys in all; a missing key reads as 0.
		for (int i=1; i<=5; i++) {
			
			
			
			for (int j=0; j<20; j++) {
				
				string total = "bus"+i.ToString()+"dub"+"_lvl"+j.ToString()+"score";
				bestscore += PlayerPrefs.GetInt(total);
				
			}
			
			for (int j=0; j<20; j++) {
				
				string total = "bus"+i.ToString()+"chi"+"_lvl"+j.ToString()+"score";
				bestscore += PlayerPrefs.GetInt(total);
				
			}
			
			for (int j=0; j<20; j++) {
				
				string total = "bus"+i.ToString()+"lon"+"_lvl"+j.ToString()+"score";
				bestscore += PlayerPrefs.GetInt(total);
				
			}
			
			
			
		}
		// Points already spent under "UsedScore" are taken off, so "Score" is the spendable total.
		// It must be saved before checkToUnlockFlight runs, because that method reads it back.
		bestscore-= PlayerPrefs.GetInt("UsedScore");
		
		
		PlayerPrefs.SetInt("Score",bestscore);
		
		
		// The check is for the bus after the selected one, so finishing with bus 2 selected tests
		// bus 3 against bus3Score.
		int flightvalue= currentFlightSelected+1;
		
		
		checkToUnlockFlight(flightvalue);
		
		
		PlayerPrefs.Save();
		
	}


	
	public static void checkLocking() {
		
		resetDefaults();
		
		// Levels above 20 load nothing. Mode 0 picks the "dub_lvl" scenes, mode 1 "chi_lvl" and
		// mode 2 "lon_lvl"; for example, mode 2 at level 7 loads "lon_lvl7".
		if (currentLoadedLevel <= 20) {
			
			string levelToLoad=string.Empty;
			if (modeSelected == 2){
				
				levelToLoad="lon_lvl"+currentLoadedLevel;
				
			}else if (modeSelected == 0){
				
				levelToLoad="dub_lvl"+currentLoadedLevel;
				
			}else if(modeSelected == 1){
				levelToLoad="chi_lvl"+currentLoadedLevel;
				
			}
			Application.LoadLevel(levelToLoad);
			
		}
		
	}
	
	/// <summary>
	/// This reads the saved total, so it reflects the last calculateScore. A total of 65000 unlocks
	/// bus 3 but not bus 4. Bus 1 always unlocks and any number outside 1 to 5 returns false. The
	/// method sets justUnlocked but never clears it.
	/// </summary>
	public static bool checkToUnlockFlight(int flight) {
		
		
		int cscore=PlayerPrefs.GetInt("Score");
		bool unlock=false;
		
		switch(flight) {
		case 1:
			unlock=true;
			break;
		case 2:
			if( cscore >=bus2Score){
				unlock=true;
				PlayerPrefs.SetInt("SpendAmt2",1);
			}
			break;
		case 3:
			if( cscore >=bus3Score){
				unlock=true;
				PlayerPrefs.SetInt("SpendAmt3",1);
			}
			
			break;
		case 4:
			
			if( cscore >=bus4Score){
				unlock=true;
				PlayerPrefs.SetInt("SpendAmt4",1);
			}
			break;
			
		case 5:
			
			if( cscore >=bus5Score){
				unlock=true;
				PlayerPrefs.SetInt("SpendAmt5",1);
			}
			break;
		}
		
		if(unlock){
			justUnlocked=true;
		}
		return unlock;
	}
	
	public static int getLevel() {
		
		int flight = currentFlightSelected;
		int level=0;
		
		// Only mode 0 has a saved unlocked level; other modes, and buses outside 1 to 5, give 0.
		if (flight == 1 || flight == 2 || flight == 3 || flight == 4 || flight == 5) {
			if(modeSelected==0){
				level=PlayerPrefs.GetInt(gameprefs.bus1UnlockedLevelMode0);
			}
		}
		
		return level;
	}
	
	public static void setnextUnlockedLevel(int level) {
		
		int flight = currentFlightSelected;
		
		if (flight == 1 || flight == 2 || flight == 3 || flight == 4 || flight == 5) {
			if(modeSelected==0){
				PlayerPrefs.SetInt(gameprefs.bus1UnlockedLevelMode0,level);
				
				// Reaching level 20 also sets the mode-unlocked flag.
				if(level==20){
					
					PlayerPrefs.SetInt(gameprefs.bus1UnlockedMode,1);
				}
				
			}
		}
	}
	
	public static void unlockNextLevel() {
		
		int prev = getLevel();
		int current = currentLoadedLevel;
		
		// The saved level advances only when it is at or below the level just finished. With 3
		// saved and level 3 finished it becomes 4, but replaying level 2 with 4 saved changes
		// nothing.
		if (prev <= current) {
			
			prev++;
			
			setnextUnlockedLevel(prev);
			
		}
		
	}
	
	/// <summary>
	/// Returns the score threshold for a bus; bus 1 and unknown numbers give 0.
	/// </summary>
	public static int UnlockScore(int flight)
	{
		int scoresUnlock= 0;
		
		switch(flight)
		{
		case 1:
			scoresUnlock= 0;
			break;
		case 2:
			scoresUnlock= bus2Score;
			break;
		case 3:
			scoresUnlock= bus3Score;
			break;
		case 4:
			scoresUnlock= bus4Score;
			break;
		case 5:
			scoresUnlock= bus5Score;
			break;
		}
		
		return scoresUnlock;
	}
	
	public static void Update() {
		
		// Pressing T marks the next bus above the highest bought one as bought, up to bus 5;
		// pressing R wipes every saved preference.
		if(Input.GetKeyDown(KeyCode.T)) {
			
			getunlockedFlight();
			if(currentUnlockedFlight <5) {
				
				currentUnlockedFlight++;
				
			}
			
			unlockFlight(currentUnlockedFlight);
		}
		
		if(Input.GetKeyDown(KeyCode.R)) {
			
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
			
		}
	}
	
	public static void unlockFlight(int flight){
		
		
		// Only buses 2 to 5 change anything. Each sets the bought string, the matching "busNBuy"
		// int and currentUnlockedFlight.
		if (flight <= 5) {
			
			switch(flight){
				
			case 2:
				
				PlayerPrefs.SetString(gameprefs.bus2Bought,"true");
				currentUnlockedFlight=2;
				PlayerPrefs.SetInt("bus2Buy",1);

				break;
			case 3:
				
				PlayerPrefs.SetString(gameprefs.bus3Bought,"true");
				currentUnlockedFlight=3;
				PlayerPrefs.SetInt("bus3Buy",1);
				break;
			case 4:
				
				PlayerPrefs.SetString(gameprefs.bus4Bought,"true");
				currentUnlockedFlight=4;
				PlayerPrefs.SetInt("bus4Buy",1);

				break;
				
			case 5:
				
				PlayerPrefs.SetString(gameprefs.bus5Bought,"true");
				currentUnlockedFlight=5;
				PlayerPrefs.SetInt("bus5Buy",1);
				break;
			}
		}
		
	}
	
	//check to see if the respective flight is bought
	public static bool checkBoughtStatus(int flight){
		
		bool b=false;
		switch(flight){
		case 1:
			if(PlayerPrefs.GetString(gameprefs.bus1Bought)=="true"){
				
				b=true;
				
			}
			break;
		case 2:
			if(PlayerPrefs.GetString(gameprefs.bus2Bought)=="true"){
				
				b=true;
				
			}
			break;
		case 3:
			
			if(PlayerPrefs.GetString(gameprefs.bus3Bought)=="true"){
				
				b=true;
				
			}
			break;
		case 4:
			
			if(PlayerPrefs.GetString(gameprefs.bus4Bought)=="true"){
				
				b=true;
				
			}
			break;
		case 5:
			
			if(PlayerPrefs.GetString(gameprefs.bus5Bought)=="true"){
				
				b=true;
				
			}
			break;
			
			
		}
		
		return b;
	}
	//check to see if the respective flight is unlocked
	public static bool checkLockedStatus(int flight){
		bool b=false;
		
		switch(flight) {
			
		// Bus 1 always counts as unlocked here, while checkBoughtStatus still reads its bought
		// key.
		case 1:
			b=true;
			break;
		case 2:
			if(PlayerPrefs.GetString(gameprefs.bus2Unlocked)=="true"){
				
				b=true;
				
			}
			break;
		case 3:
			
			if(PlayerPrefs.GetString(gameprefs.bus3Unlocked)=="true"){
				
				b=true;
				
			}
			break;
		case 4:
			
			if(PlayerPrefs.GetString(gameprefs.bus4Unlocked)=="true"){
				
				b=true;
				
			}
			break;
		case 5:
			
			if(PlayerPrefs.GetString(gameprefs.bus5Unlocked)=="true"){
				
				b=true;
				
			}
			break; 
		}
		
		return b;
	}
	
	public  static float getLevelTime(int levelno) {
		
		// Level indices are 0-based into the mode's time array, and calculateScore passes
		// currentLoadedLevel-1. Modes other than 0 to 2 give 0.
		if(modeSelected==2){
			
			return gameprefs.lonlevelTime[levelno];
			
		}else if(modeSelected==0){
			
			return gameprefs.dublevelTime[levelno];
			
		}else if(modeSelected==1){
			
			return gameprefs.chiclevelTime[levelno];
			
		}
		return 0;
		
	}
	
	
	
}
