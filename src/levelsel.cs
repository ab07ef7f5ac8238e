/*
 * Runs a two-page level select screen built from legacy GUITextures. Start sizes each texture to
 * the screen through the resize helper and reads the unlocked level count and saved scores. It
 * uses them to hide locks and light star icons, then tweens page one into place. Update passes
 * mouse clicks and new touches to CheckOnClick, which goes back, loads a level or slides the pages
 * with iTween. SwapDot then matches the page dot and arrows to currentboard. The static
 * isBtnPressed flag and the gamestatics menu fields are the state shared with scene loading.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Level select controller: one instance per scene, with every scene object it uses looked up by
/// name in Start, so each of those names must exist or Start throws.
/// </summary>
public class levelsel : MonoBehaviour
{

	public Image _loading;

	/// <summary>
	/// Static, so it keeps its value across scene loads; Start clears it, and once it is true any
	/// later level tap in this scene is ignored.
	/// </summary>
	public static bool isBtnPressed = false;

	GUITexture back, panel, arrowleft, arrowright, dot1, dot2;
	GameObject panelGrp, levelgrp;
	/// <summary>
	/// Level button textures per page, in hierarchy order; index i on page one is level i+1 and on
	/// page two level i+11, and each pairs with the lock texture at the same index.
	/// </summary>
	GUITexture[] childs1, childs2;
	/// <summary>
	/// Lock textures per page; a disabled lock means the level at the same index is open, which
	/// CheckOnClick reads to decide whether a tap loads.
	/// </summary>
	GUITexture[] lockchilds1, lockchilds2;
	GameObject lockgrp1, lockgrp2;
	Vector3 panelgrpPos = new Vector3 (0f, 0f, 3f);
	int currentId;
	public GUISkin uiskin, levelskin;
	GameObject bgmusic, btnsound;

	/// <summary>
	/// Count of open levels from gamestatics; a level with zero-based index below it is open, so a
	/// value of 3 opens levels 1 to 3.
	/// </summary>
	int unlockedLevels;
	GameObject board1, board2, starsfullboard1, starsfullboard2, starshalfboard1, starshalfboard2;
	/// <summary>
	/// On-screen and off-screen spots for the boards; the page slides tween only x, so 0 shows a
	/// page, 1 parks it right and -1 parks it left.
	/// </summary>
	Vector3 initialBoardPos = new Vector3 (0f, 1f, 2f);
	Vector3 hideBoardPos2 = new Vector3 (1f, 1f, 2f);
	Vector3 hideBoardPos1 = new Vector3 (-1f, 1f, 0f);

	Vector3 initialstarBoardPos = new Vector3 (0f, 0f, 5f);
	Vector3 hidestarBoardPos2 = new Vector3 (1f, 0f, 5f);
	Vector3 hidestarBoardPos1 = new Vector3 (-1f, 0f, 5f);

	Vector3 initiallkBoardPos = new Vector3 (0f, 1f, 3f);
	Vector3 hidelkBoardPos2 = new Vector3 (1f, 1f, 3f);
	Vector3 hidelkBoardPos1 = new Vector3 (-1f, 1f, 0f);

	GUITexture highlightdot;
	/// <summary>
	/// Page dot positions for page one and page two, with z 4 for draw order.
	/// </summary>
	Vector3 highlightPos1 = new Vector3 (0.46f, 0.095f, 4f);
	Vector3 highlightPos2 = new Vector3 (0.51f, 0.095f, 4f);
	/// <summary>
	/// Shown page, 1 or 2; the arrow handlers keep it in that range and SwapDot reads it.
	/// </summary>
	int currentboard;
	int getlastlvlunlocked;
	GameObject backbtnsound;
	void Start ()
	{

		currentboard = 1;
		// Kept hidden until an open page-one level is picked.
		_loading.GetComponent<Image>().enabled = false;
		// Cleared here because the static flag would otherwise stay true from the previous visit
		// and block every level tap.
		levelsel.isBtnPressed = false;
		dot1 = GameObject.Find ("dot1").GetComponent<GUITexture> ();
		// buttoncalculations fills resize.yResizeVal and resize.finalVariationResolution from this
		// texture's inset size, and the next line reads them at once, so the call must come first
		// for every texture.
		resize.buttoncalculations (dot1.gameObject.GetComponent<GUITexture> ().pixelInset.width, dot1.gameObject.GetComponent<GUITexture> ().pixelInset.height);
		dot1.pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));

		dot2 = GameObject.Find ("dot2").GetComponent<GUITexture> ();
		resize.buttoncalculations (dot2.gameObject.GetComponent<GUITexture> ().pixelInset.width, dot2.gameObject.GetComponent<GUITexture> ().pixelInset.height);
		dot2.pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));

		highlightdot = GameObject.Find ("highlight").GetComponent<GUITexture> ();
		resize.buttoncalculations (highlightdot.gameObject.GetComponent<GUITexture> ().pixelInset.width, highlightdot.gameObject.GetComponent<GUITexture> ().pixelInset.height);
		highlightdot.pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));

		bgmusic = GameObject.Find ("BGMusic_lvlSel");
		// Needs bgmusic found on the line above; it plays or stops the music by the gamestatics
		// setting.
		checkBgSound ();


	
		backbtnsound = GameObject.Find ("BackButtonSound");
		btnsound = GameObject.Find ("ButtonSound");
		board1 = GameObject.Find ("board1");
		board2 = GameObject.Find ("board2");
		back = GameObject.Find ("back").GetComponent<GUITexture> ();
		resize.buttoncalculations (back.gameObject.GetComponent<GUITexture> ().pixelInset.width, back.gameObject.GetComponent<GUITexture> ().pixelInset.height);
		back.pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));

		panel = GameObject.Find ("panel").GetComponent<GUITexture> ();
		resize.buttoncalculations (panel.gameObject.GetComponent<GUITexture> ().pixelInset.width, panel.gameObject.GetComponent<GUITexture> ().pixelInset.height);

		panel.pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));

		arrowleft = GameObject.Find ("arrowleft").GetComponent<GUITexture> ();
		resize.buttoncalculations (arrowleft.gameObject.GetComponent<GUITexture> ().pixelInset.width, arrowleft.gameObject.GetComponent<GUITexture> ().pixelInset.height);

		arrowleft.pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));
		// Hidden because the screen opens on page one, where there is nothing to the left.
		arrowleft.enabled = false;
		arrowright = GameObject.Find ("arrowright").GetComponent<GUITexture> ();
		resize.buttoncalculations (arrowright.gameObject.GetComponent<GUITexture> ().pixelInset.width, arrowright.gameObject.GetComponent<GUITexture> ().pixelInset.height);
		arrowright.pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));
		// Must run before the lock loops below, which compare each index against unlockedLevels.
		checkLocks ();
		board1 = GameObject.Find ("board1");
		// GetComponentsInChildren also returns a GUITexture on board1 itself, ahead of its
		// children, and keeps hierarchy order, which sets which array index is which level.
		childs1 = board1.GetComponentsInChildren<GUITexture> ();

	
		for (int i=0; i<childs1.Length; i++) {
			resize.buttoncalculations (childs1 [i].gameObject.GetComponent<GUITexture> ().pixelInset.width, childs1 [i].gameObject.GetComponent<GUITexture> ().pixelInset.height);
			childs1 [i].pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));

		}

		board2 = GameObject.Find ("board2");
		childs2 = board2.GetComponentsInChildren<GUITexture> ();


		for (int i=0; i<childs2.Length; i++) {
			resize.buttoncalculations (childs2 [i].gameObject.GetComponent<GUITexture> ().pixelInset.width, childs2 [i].gameObject.GetComponent<GUITexture> ().pixelInset.height);
			childs2 [i].pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));

		}
		//starsboard------------------------------

		starsfullboard1 = GameObject.Find ("starsfullboard1");
		GUITexture[] fullStarsBoard1 = starsfullboard1.GetComponentsInChildren<GUITexture> ();
		for (int i = 0; i < fullStarsBoard1.Length; i++) {
			resize.buttoncalculations (fullStarsBoard1 [i].gameObject.GetComponent<GUITexture> ().pixelInset.width, fullStarsBoard1 [i].gameObject.GetComponent<GUITexture> ().pixelInset.height);
			fullStarsBoard1 [i].pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));
			// Every star starts hidden; the lock loops below turn on only the ones a saved score
			// earns.
			fullStarsBoard1 [i].enabled = false;
		}

		starsfullboard2 = GameObject.Find ("starsfullboard2");
		GUITexture[] fullStarsBoard2 = starsfullboard2.GetComponentsInChildren<GUITexture> ();
		for (int i = 0; i < fullStarsBoard2.Length; i++) {
			resize.buttoncalculations (fullStarsBoard2 [i].gameObject.GetComponent<GUITexture> ().pixelInset.width, fullStarsBoard2 [i].gameObject.GetComponent<GUITexture> ().pixelInset.height);
			fullStarsBoard2 [i].pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));
			fullStarsBoard2 [i].enabled = false;
		}

		starshalfboard1 = GameObject.Find ("starshalfboard1");
		GUITexture[] halfStarsBoard1 = starshalfboard1.GetComponentsInChildren<GUITexture> ();
		for (int i = 0; i < halfStarsBoard1.Length; i++) {
			resize.buttoncalculations (halfStarsBoard1 [i].gameObject.GetComponent<GUITexture> ().pixelInset.width, halfStarsBoard1 [i].gameObject.GetComponent<GUITexture> ().pixelInset.height);
			halfStarsBoard1 [i].pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));
			halfStarsBoard1 [i].enabled = false;
		}

		starshalfboard2 = GameObject.Find ("starshalfboard2");
		GUITexture[] halfStarsBoard2 = starshalfboard2.GetComponentsInChildren<GUITexture> ();
		for (int i = 0; i < halfStarsBoard2.Length; i++) {
			resize.buttoncalculations (halfStarsBoard2 [i].gameObject.GetComponent<GUITexture> ().pixelInset.width, halfStarsBoard2 [i].gameObject.GetComponent<GUITexture> ().pixelInset.height);
			halfStarsBoard2 [i].pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));
			halfStarsBoard2 [i].enabled = false;
		}
		//---------------------------------------------
		lockgrp1 = GameObject.Find ("locks1");
		lockchilds1 = lockgrp1.GetComponentsInChildren<GUITexture> ();
		for (int i=0; i<lockchilds1.Length; i++) {
			resize.buttoncalculations (lockchilds1 [i].gameObject.GetComponent<GUITexture> ().pixelInset.width, lockchilds1 [i].gameObject.GetComponent<GUITexture> ().pixelInset.height);
			lockchilds1 [i].pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));
			// Open level: hide its lock and show stars for its saved score; a closed level keeps
			// its lock on.
			if (i < unlockedLevels) { 
				lockchilds1 [i].GetComponent<GUITexture> ().enabled = false;


				string mode = PlayerPrefs.GetString ("modeselected");
				print ("mode levelsel:" + mode);
				int busid = PlayerPrefs.GetInt ("BusSelected");
				// The key uses the zero-based index, so with bus 2 the third level reads "bus2" +
				// mode + "2score".
				string scoreKey = "bus" + busid + mode + i + "score";
				int scoreval = PlayerPrefs.GetInt (scoreKey);
				print ("currentlevel" + (i + 1) + "score" + scoreval);
				// Star bands: above 8500 lights every full star of that level, 6500 to 8500 lights
				// two, and 2 to 6499 lights one, each with half stars from the next index on; a
				// score of 7000 lights full stars 0 and 1 and half stars from index 2.
				if (scoreval > 8500) {
					
					string fullStarsName = "starsfull" + (i + 1);
					GameObject fullStarsObj = GameObject.Find (fullStarsName);
					GUITexture[] fullStars = fullStarsObj.GetComponentsInChildren<GUITexture> ();
					for (int k = 0; k < fullStars.Length; k++) {
						fullStars [k].enabled = true;
					}
						
				} else if (scoreval >= 6500) {
					string fullStarsName = "starsfull" + (i + 1);
					GameObject fullStarsObj = GameObject.Find (fullStarsName);
					GUITexture[] fullStars = fullStarsObj.GetComponentsInChildren<GUITexture> ();

					string halfStarsName = "starshalf" + (i + 1);
					GameObject halfStarsObj = GameObject.Find (halfStarsName);
					GUITexture[] halfStars = halfStarsObj.GetComponentsInChildren<GUITexture> ();
					// Half stars start at index 2 so they fill only the slots past the two full
					// stars.
					for (int k = 2; k < halfStars.Length; k++) {
						halfStars [k].enabled = true;
					}
					for (int k = 0; k < 2; k++) {
						fullStars [k].enabled = true;
					}
				} else if (scoreval > 1) {
					string fullStarsName = "starsfull" + (i + 1);
					GameObject fullStarsObj = GameObject.Find (fullStarsName);
					GUITexture[] fullStars = fullStarsObj.GetComponentsInChildren<GUITexture> ();

					string halfStarsName = "starshalf" + (i + 1);
					GameObject halfStarsObj = GameObject.Find (halfStarsName);
					GUITexture[] halfStars = halfStarsObj.GetComponentsInChildren<GUITexture> ();
					for (int k = 1; k < halfStars.Length; k++) {
						halfStars [k].enabled = true;
					}
					for (int k = 0; k < 1; k++) {
						fullStars [k].enabled = true;
					}
				}
			} else { 
				// Locked level: the lock texture stays visible and CheckOnClick refuses the tap.
				lockchilds1 [i].GetComponent<GUITexture> ().enabled = true;
			}
		}

		lockgrp2 = GameObject.Find ("locks2");
		lockchilds2 = lockgrp2.GetComponentsInChildren<GUITexture> ();
		for (int i=0; i<childs2.Length; i++) {
			resize.buttoncalculations (lockchilds2 [i].gameObject.GetComponent<GUITexture> ().pixelInset.width, lockchilds2 [i].gameObject.GetComponent<GUITexture> ().pixelInset.height);
			lockchilds2 [i].pixelInset = new Rect (0, 0, Screen.width / (resize.yResizeVal), Screen.width / (resize.finalVariationResolution));
			// Page two holds levels 11 onward, so index i maps to level index j = i + 10; i = 0
			// gives j = 10, score key index 10 and star objects named with 11.
			int j = i + 10;
			if (j < unlockedLevels) {
				lockchilds2 [i].GetComponent<GUITexture> ().enabled = false;


				string mode = PlayerPrefs.GetString ("modeselected");
				print ("mode levelsel:" + mode);
				int busid = PlayerPrefs.GetInt ("BusSelected");
				string scoreKey = "bus" + busid + mode + j + "score";
				int scoreval = PlayerPrefs.GetInt (scoreKey);
				print ("currentlevel" + (j + 1) + "score" + scoreval);
				if (scoreval > 8500) {
					string fullStarsName = "starsfull" + (j + 1);
					GameObject fullStarsObj = GameObject.Find (fullStarsName);
					GUITexture[] fullStars = fullStarsObj.GetComponentsInChildren<GUITexture> ();
					for (int k = 0; k < fullStars.Length; k++) {
						fullStars [k].enabled = true;
					}

				} else if (scoreval >= 6500) {
					string fullStarsName = "starsfull" + (j + 1);
					GameObject fullStarsObj = GameObject.Find (fullStarsName);
					GUITexture[] fullStars = fullStarsObj.GetComponentsInChildren<GUITexture> ();

					string halfStarsName = "starshalf" + (j + 1);
					GameObject halfStarsObj = GameObject.Find (halfStarsName);
					GUITexture[] halfStars = halfStarsObj.GetComponentsInChildren<GUITexture> ();
					for (int k = 2; k < halfStars.Length; k++) {
						halfStars [k].enabled = true;
					}
					for (int k = 0; k < 2; k++) {
						fullStars [k].enabled = true;
					}
				} else if (scoreval > 1) {
					string fullStarsName = "starsfull" + (j + 1);
					GameObject fullStarsObj = GameObject.Find (fullStarsName);
					GUITexture[] fullStars = fullStarsObj.GetComponentsInChildren<GUITexture> ();

					string halfStarsName = "starshalf" + (j + 1);
					GameObject halfStarsObj = GameObject.Find (halfStarsName);
					GUITexture[] halfStars = halfStarsObj.GetComponentsInChildren<GUITexture> ();
					for (int k = 1; k < halfStars.Length; k++) {
						halfStars [k].enabled = true;
					}
					for (int k = 0; k < 1; k++) {
						fullStars [k].enabled = true;
					}
				}
			} else { 
				lockchilds2 [i].GetComponent<GUITexture> ().enabled = true;
			}
		}

		panelGrp = GameObject.Find ("panelgrp");
		// Slides the panel group to panelgrpPos in half a second; iTween then sends the message
		// "check" to this object.
		iTween.MoveTo (panelGrp.gameObject, iTween.Hash ("x", panelgrpPos.x, "y", panelgrpPos.y, "z", panelgrpPos.z, "time", 0.5f, "delay", 0f,
			"oncomplete", "check", "oncompletetarget", this.gameObject));


		// Page one moves to its initial positions on screen and page two stays wherever the scene
		// placed it.
		iTween.MoveTo (board1.gameObject, iTween.Hash ("x", initialBoardPos.x, "y", initialBoardPos.y, "z", initialBoardPos.z, "time", 0.5f, "delay", 0f));
		iTween.MoveTo (lockgrp1.gameObject, iTween.Hash ("x", initiallkBoardPos.x, "y", initiallkBoardPos.y, "z", initiallkBoardPos.z, "time", 0.5f, "delay", 0f));
		iTween.MoveTo (starsfullboard1.gameObject, iTween.Hash ("x", initialstarBoardPos.x, "y", initialstarBoardPos.y, "z", initialstarBoardPos.z, "time", 0.5f, "delay", 0f));
		iTween.MoveTo (starshalfboard1.gameObject, iTween.Hash ("x", initialstarBoardPos.x, "y", initialstarBoardPos.y, "z", initialstarBoardPos.z, "time", 0.5f, "delay", 0f));



	}

	void checkLocks ()
	{
		// Takes the open level count from gamestatics, which the lock loops in Start use as their
		// upper bound.
		unlockedLevels = gamestatics.getLevel ();
	}

	void CheckOnClick (Vector2 pos)
	{

	
		// A hit counts if the point falls in the texture's screen rect or passes its HitTest.
		if (back.GetScreenRect ().Contains (pos) || back.HitTest (pos)) {	
			playBackbtnSound ();
			gamestatics.nextMenu = GameMenus.modesel;
			gamestatics.LoadNextLevel ();
			// The back button does not check isBtnPressed; it sets it after starting the load so
			// later level taps in the same frame do nothing.
			isBtnPressed = true;
		}
		for (int i = 0; i < childs1.Length; i++) {
			if (childs1 [i].GetScreenRect ().Contains (pos) || childs1 [i].HitTest (pos)) {
                // Guards against a second load after one has started, as when mouse and touch both
                // report the same tap.
                if (!isBtnPressed) {
                    playbtnSound();
                    gamestatics.nextMenu = GameMenus.game;
					string levelName = childs1[i].name;
					print("level loading"+levelName);
					// A tap on a locked level still plays the sound and sets nextMenu, but loads
					// nothing and leaves isBtnPressed false, so another level can still be picked.
					if (lockchilds1 [i].enabled == false) {
					// The loading image turns on only for an open first-page level. A second-page
					// tap never turns it on.
					_loading.GetComponent<Image>().enabled = true;
                    // Levels are numbered from 1 here, unlike the zero-based score keys read in
                    // Start.
                    gamestatics.currentLoadedLevel = (i + 1);
                    gamestatics.LoadNextLevel();
                    isBtnPressed = true;
                }
			}
			}
		}
		for (int i = 0; i < childs2.Length; i++) {
			if (childs2 [i].GetScreenRect ().Contains (pos) || childs2 [i].HitTest (pos)) {
                if (!isBtnPressed) {
                    playbtnSound();
                    gamestatics.nextMenu = GameMenus.game;
					string levelName = childs2[i].name;
					print("level loading"+levelName);
					if (lockchilds2 [i].enabled == false) {
                    // Page-two index 0 is level 11, matching j + 1 in Start.
                    gamestatics.currentLoadedLevel = (i + 11);
                    gamestatics.LoadNextLevel();
                    isBtnPressed = true;
                }
			}
			}
		}

		if (arrowleft.GetScreenRect ().Contains (pos) || arrowleft.HitTest (pos)) {

			// From page 2, board 1 and its star and lock groups come back to x 0 while page two's
			// groups move out to x 1.
			if(currentboard>1){
				playbtnSound ();
				MonoBehaviour.print ("left clicked");

				if (currentboard == 2) {
					// Only x is tweened, so each group keeps the y and z it was given; lock groups
					// reuse the board x values, which match their own.
					iTween.MoveTo (board1.gameObject, iTween.Hash ("x", initialBoardPos.x, "time", 1, "delay", 0));
					iTween.MoveTo (board2.gameObject, iTween.Hash ("x", hideBoardPos2.x, "time", 1, "delay", 0));

					iTween.MoveTo (starsfullboard1.gameObject, iTween.Hash ("x", initialstarBoardPos.x, "time", 1, "delay", 0));
					iTween.MoveTo (starshalfboard1.gameObject, iTween.Hash ("x", initialstarBoardPos.x, "time", 1, "delay", 0));
					iTween.MoveTo (starsfullboard2.gameObject, iTween.Hash ("x", hidestarBoardPos2.x, "time", 1, "delay", 0));
					iTween.MoveTo (starshalfboard2.gameObject, iTween.Hash ("x", hidestarBoardPos2.x, "time", 1, "delay", 0));

					iTween.MoveTo (lockgrp1.gameObject, iTween.Hash ("x", initialBoardPos.x, "time", 1, "delay", 0));
					iTween.MoveTo (lockgrp2.gameObject, iTween.Hash ("x", hideBoardPos2.x, "time", 1, "delay", 0));
				}
				// Moves the page count after the tweens start; SwapDot, called next by Update,
				// moves the dot and arrows to match.
				currentboard -= 1;

			}
		}
		if (arrowright.GetScreenRect ().Contains (pos) || arrowright.HitTest (pos)) {
		// From page 1, page one's groups move left to x -1 and page two's groups move in to x 0.
		if(currentboard<2){
				playbtnSound ();
					MonoBehaviour.print ("right clicked");
				if (currentboard == 1) {
					iTween.MoveTo (board1.gameObject, iTween.Hash ("x", hideBoardPos1.x, "time", 1, "delay", 0));
					iTween.MoveTo (board2.gameObject, iTween.Hash ("x", initialBoardPos.x, "time", 1, "delay", 0));

					iTween.MoveTo (starsfullboard1.gameObject, iTween.Hash ("x", hidestarBoardPos1.x, "time", 1, "delay", 0));
					iTween.MoveTo (starshalfboard1.gameObject, iTween.Hash ("x", hidestarBoardPos1.x, "time", 1, "delay", 0));
					iTween.MoveTo (starsfullboard2.gameObject, iTween.Hash ("x", initialstarBoardPos.x, "time", 1, "delay", 0));
					iTween.MoveTo (starshalfboard2.gameObject, iTween.Hash ("x", initialstarBoardPos.x, "time", 1, "delay", 0));

					iTween.MoveTo (lockgrp1.gameObject, iTween.Hash ("x", hideBoardPos1.x, "time", 1, "delay", 0));
					iTween.MoveTo (lockgrp2.gameObject, iTween.Hash ("x", initialBoardPos.x, "time", 1, "delay", 0));
				}
				if (currentboard == 2) {
					iTween.MoveTo (board2.gameObject, iTween.Hash ("x", hideBoardPos1.x, "time", 1, "delay", 0));
					iTween.MoveTo (starsfullboard2.gameObject, iTween.Hash ("x", hidestarBoardPos1.x, "time", 1, "delay", 0));
					iTween.MoveTo (starshalfboard2.gameObject, iTween.Hash ("x", hidestarBoardPos1.x, "time", 1, "delay", 0));
					iTween.MoveTo (lockgrp2.gameObject, iTween.Hash ("x", hideBoardPos1.x, "time", 1, "delay", 0));
					}
				// Raised after the branches, so the page-1 branch does not also trigger the page-2
				// branch in the same tap.
				currentboard += 1;
				}			
			
		}
	
	}

	/// <summary>
	/// Places the dot on the current page and shows only the arrow that leads to the other page;
	/// called after every click or touch, hit or not.
	/// </summary>
	void SwapDot ()
	{
		if (currentboard == 1) {
			highlightdot.transform.position = highlightPos1;
			arrowleft.enabled = false;
			arrowright.enabled = true;
		}
		if (currentboard == 2) {
			highlightdot.transform.position = highlightPos2;
			arrowright.enabled = false;
			arrowleft.enabled = true;
		}
	}

	void Update ()
	{
 
		//mouse input is for desktop testing, touch input is for mobile
		Vector2 pos = Input.mousePosition;
		// The mouse position is read each frame but only used when the left button goes down in
		// this frame.
		if (Input.GetMouseButtonDown (0))
		{
			CheckOnClick(pos);
			SwapDot ();
		}
		// Every touch that began this frame is handled, so two fingers landing together each get a
		// hit test.
		for (int i = 0; i < Input.touchCount; i++) {

			if (Input.GetTouch (i).phase == TouchPhase.Began) {
				CheckOnClick (Input.touches [i].position);
				SwapDot ();

			}
		}
	
		if (Application.platform == RuntimePlatform.Android) {
			// GetKey is true on every frame the key is held, so this requests the mode select load
			// on each such frame.
			if (Input.GetKey (KeyCode.Menu)||Input.GetKey (KeyCode.Escape)||Input.GetKey (KeyCode.H)) {
				gamestatics.nextMenu = GameMenus.modesel;
				gamestatics.LoadNextLevel ();
			}
		}
	}

	void OnGUI ()
	{

		GUI.skin = uiskin;



		GUI.color = Color.white;
		// Scales with screen height: a 1080-pixel tall screen gives a 54-point label.
		int fontSize = Screen.height / 20;

		// This changes the label style of the shared skin asset, not a copy, on every OnGUI call.
		GUI.skin.label.fontSize = fontSize;

		// Equals about 41 percent of the width: on a 1920-wide screen, 1920 - 1920/1.7 is about
		// 790.6 pixels from the left.
		float labelX = Screen.width - Screen.width / 1.7f;
		// OnGUI counts y down from the top, so this sits the title a bit more than one panel
		// height above the bottom edge.
		float labelY = Screen.height - panel.pixelInset.height*1.12f;
		GUI.Label (new Rect (labelX, labelY, labelX + 300, labelY + 100), "SELECT LEVEL");

	}

	void playbtnSound ()
	{
		// Button clicks sound only while the sound setting in gamestatics is on.
		if (gamestatics.isSoundOn) {

			btnsound.GetComponent<AudioSource> ().Play ();
		}
	}

	/// <summary>
	/// Applies the music setting on entry; the track is left playing or stopped until something
	/// else changes it.
	/// </summary>
	void checkBgSound ()
	{
		if (gamestatics.isMusicOn) {
			bgmusic.GetComponent<AudioSource> ().Play ();
		} else {
			bgmusic.GetComponent<AudioSource> ().Stop ();
		}
	}
	/// <summary>
	/// Uses its own audio object so the back button can sound different from the level buttons.
	/// </summary>
	void playBackbtnSound ()
	{
		if (gamestatics.isSoundOn) {
			backbtnsound.GetComponent<AudioSource> ().Play ();
		}
	}
}
