/*
 * Drives a screen whose one tested control is the back texture. Start finds the audio objects and
 * plays or stops the background music according to gamestatics.isMusicOn. It then sizes the back
 * texture through resize. Each frame, a left mouse press is checked against the back texture's
 * screen rect. On a hit, the back sound plays only if sound is enabled, then the next menu is set
 * and gamestatics.LoadNextLevel is called.
 */
using UnityEngine;

public class shop : MonoBehaviour {

	private GUITexture musicOn;
	
	private GUITexture musicOff;
	
	private GUITexture soundOn;
	
	private GUITexture soundOff;
	
	private GUITexture soundText;
	private GUITexture musicText;

	public GUISkin uiskin;

	private GUITexture back;
	
	private GameObject bgmusic;
	
	private GameObject btnsound;

	private GameObject backbtnsound;
	
	private bool clicked;
	
	// Use this for initialization
	void Start () {	
		backbtnsound=GameObject.Find("BackButtonSound");
		bgmusic=GameObject.Find("BGMusic");
		checkBgSound();

		btnsound=GameObject.Find("ButtonSound");
		
		
		back=GameObject.Find("back").GetComponent<GUITexture>();
		// The static results of resize must be read right after this call, because another caller
		// can overwrite them.
		resize.buttoncalculations(back.gameObject.GetComponent<GUITexture>().pixelInset.width, back.gameObject.GetComponent<GUITexture>().pixelInset.height);
		back.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
		
	}
	
	
	private void CheckOnClick(Vector2 pos)
	{
		clicked=false;

		// Only the screen rect is checked here; HitTest is not used.
		if( (back.GetScreenRect().Contains(pos)  ))
		{
			playBackbtnSound();
			gamestatics.nextMenu=GameMenus.bussel;
		BusMovement.debugStamnt="loading from shop pagr";			gamestatics.LoadNextLevel();
		}

	}
	
	void Update()
	{
		Vector2 pos = Input.mousePosition;
		if( Input.GetMouseButtonDown(0))
		{
			print("clicked");
			CheckOnClick(pos);
		}
		
	}
	
	private void playbtnSound()
	{
			if(gamestatics.isSoundOn)
		{
			btnsound.GetComponent<AudioSource>().Play();
		}
	}
	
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
	
	private void playBackbtnSound()
	{
			if(gamestatics.isSoundOn)
		{
			backbtnsound.GetComponent<AudioSource>().Play();
		}
	}
}
