/*
 * Drives an in-game pause menu built from GUITexture buttons. Start finds the home, resume and
 * restart buttons and a yes/no exit panel by object name, sizes each one from the shared resize
 * values, and hides them all. show freezes time and reveals the three pause buttons. While the
 * home button is active and enabled, Update tests a left click against each button's screen rect
 * to resume, reload the level or load the menu scene. Each of those paths sets Time.timeScale back
 * to 1 and clears BusMovement.isPaused, and disable hides the yes/no panel.
 */
using UnityEngine;

public class exitcon : MonoBehaviour
{

    #region Variables

    private GUITexture yesBtn;
    private GUITexture noBtn;
    private GUITexture panelBg;
    private GUITexture homeBtn;
    private GUITexture resumeBtn;
    private GUITexture restartBtn;
	public static bool quitApp=false;
    
    #endregion

    #region Methods
    // Use this for initialization
    void Start()
    {

        //get reference to yes/no  buttons for exit pop up
        yesBtn = GameObject.Find("yes").GetComponent<GUITexture>();
        noBtn = GameObject.Find("no").GetComponent<GUITexture>();
        panelBg = GameObject.Find("panel_exit").GetComponent<GUITexture>();

        //function to resize buttons
        resize.buttoncalculations(panelBg.gameObject.GetComponent<GUITexture>().pixelInset.width,panelBg.gameObject.GetComponent<GUITexture>().pixelInset.height);
        // Width and height are both divided out of Screen.width, so their ratio depends only on
        // the two resize values and not on the screen height.
        panelBg.pixelInset = new Rect(0, (0), (Screen.width / resize.yResizeVal), ((Screen.width / resize.finalVariationResolution)));

        resize.buttoncalculations(yesBtn.gameObject.GetComponent<GUITexture>().pixelInset.width, yesBtn.gameObject.GetComponent<GUITexture>().pixelInset.height);
        yesBtn.pixelInset = new Rect(0, (0), (Screen.width / resize.yResizeVal), ((Screen.width / resize.finalVariationResolution)));
       
        resize.buttoncalculations(noBtn.gameObject.GetComponent<GUITexture>().pixelInset.width, noBtn.gameObject.GetComponent<GUITexture>().pixelInset.height);
        noBtn.pixelInset = new Rect(0, (0), (Screen.width / resize.yResizeVal), ((Screen.width / resize.finalVariationResolution)));

        // Everything starts hidden, and the three pause buttons are turned back on in show.
        yesBtn.enabled = false;
        noBtn.enabled = false;
        panelBg.enabled = false;

        //get reference to home , restart and resume buttons
        homeBtn = GameObject.Find("home_exit").GetComponent<GUITexture>();
        resumeBtn = GameObject.Find("resume_exit").GetComponent<GUITexture>();
        restartBtn = GameObject.Find("restart_exit").GetComponent<GUITexture>();

        //function to resize buttons
        resize.buttoncalculations(homeBtn.gameObject.GetComponent<GUITexture>().pixelInset.width, homeBtn.gameObject.GetComponent<GUITexture>().pixelInset.height );
		homeBtn.pixelInset = new Rect (0, (0), (Screen.width / resize.yResizeVal),((Screen.width / resize.finalVariationResolution)));

		resize.buttoncalculations(resumeBtn.gameObject.GetComponent<GUITexture>().pixelInset.width , resumeBtn.gameObject.GetComponent<GUITexture>().pixelInset.height);
		resumeBtn.pixelInset = new Rect (0, (0), (Screen.width / resize.yResizeVal),((Screen.width / resize.finalVariationResolution)));

		resize.buttoncalculations(   restartBtn.gameObject.GetComponent<GUITexture>().pixelInset.width ,  restartBtn.gameObject.GetComponent<GUITexture>().pixelInset.height);
		restartBtn.pixelInset = new Rect (0, (0), (Screen.width / resize.yResizeVal),((Screen.width / resize.finalVariationResolution)));

        homeBtn.enabled = false;
        resumeBtn.enabled = false;
        restartBtn.enabled = false;
            
    }

    // Update is called once per frame
    void Update()
    {

        Vector2 touchPos = Input.mousePosition;

        // homeBtn being active and enabled serves as the menu-open test, because the three pause
        // buttons are enabled and disabled together. The three button checks are separate ifs, so
        // each is tested on the same click.
        if (Input.GetMouseButtonDown(0) && (homeBtn.isActiveAndEnabled == true))
        {
            //resume button code
            if (resumeBtn.GetScreenRect().Contains(touchPos))
            {
                Time.timeScale = 1;

                // Resume is the one branch that hides the buttons again, because it stays in the
                // current scene instead of loading another.
                if(multitouch.controls!=null)
				{
					multitouch.controls.SetActive(true);    
				}
                BusMovement.isPaused=false;
                homeBtn.enabled = false;
                restartBtn.enabled = false;
                resumeBtn.enabled = false;

            }

            //restart button code
            if (restartBtn.GetScreenRect().Contains(touchPos))
            {
               
				Time.timeScale = 1;

                multitouch.controls.SetActive(false);
				gamestatics.nextMenu=GameMenus.game;
                BusMovement.isPaused=false;
                gamestatics.currentLoadedLevel = gamestatics.currentLoadedLevel;
                BusMovement.debugStamnt = "loading from pause pagr";
                // The reload goes through gamestatics with nextMenu already set to game and the
                // pause flag already cleared.
                gamestatics.LoadNextLevel();
                gamestatics.isLoading = true;
            }

            //home button code
            if (homeBtn.GetScreenRect().Contains(touchPos))
            {
                Time.timeScale = 1;
                multitouch.controls.SetActive(false);

                // Time is restored before the menu scene loads, because Time.timeScale is global
                // and a 0 set by show would otherwise carry over.
                Application.LoadLevel("menu");
				BusMovement.isPaused=false;
                gamestatics.isLoading = true;
            }

        }
    }

    // function to show buttons
    void show()
    {
        // Refuses to open over a failed, completed or already paused level. It freezes time but
        // does not set BusMovement.isPaused itself.
        if (BusMovement.isLevelFail || BusMovement.isLevelCompleted || BusMovement.isPaused)
            return;

        Time.timeScale = 0;
        homeBtn.enabled = true;
        restartBtn.enabled = true;
        resumeBtn.enabled = true;
    }

    // function to disable yes/no buttons
    void disable()
    {
        // Hides only the yes/no exit panel and leaves the pause buttons as they are.
        yesBtn.enabled = false;
        noBtn.enabled = false;
        panelBg.enabled = false;
    }

	#endregion
    
}
