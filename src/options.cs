using UnityEngine;

public class options : MonoBehaviour {

	private GUITexture musicOn;

	private GUITexture musicOff;

	private GUITexture soundOn;

	private GUITexture soundOff;

	private GUITexture soundText;
	private GUITexture musicText;

	private GUITexture steerOn;

	private GUITexture steerOff;

	private GUITexture tiltOn;

	private GUITexture tiltOff;

	private GUITexture tiltText;
	private GUITexture steerText;

	private GUITexture textcontrol;
	private GUITexture strip;

	public GUISkin uiskin;

	private GUITexture back;
	
	private GameObject bgmusic;
	
	private GameObject btnsound;

	private GameObject backbtnsound;
	private bool clicked;
	
	// Use this for initialization
	void Start () {	
		musicOn=GameObject.Find("musicboxon").GetComponent<GUITexture>();
		backbtnsound=GameObject.Find("BackButtonSound");
		resize.buttoncalculations(musicOn.gameObject.GetComponent<GUITexture>().pixelInset.width,musicOn.gameObject.GetComponent<GUITexture>().pixelInset.height);
		musicOn.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
	
		musicOff=GameObject.Find("musicboxoff").GetComponent<GUITexture>();
		resize.buttoncalculations(musicOff.gameObject.GetComponent<GUITexture>().pixelInset.width,musicOff.gameObject.GetComponent<GUITexture>().pixelInset.height);
		musicOff.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);

		soundText=GameObject.Find("sound").GetComponent<GUITexture>();
		resize.buttoncalculations(soundText.gameObject.GetComponent<GUITexture>().pixelInset.width,soundText.gameObject.GetComponent<GUITexture>().pixelInset.height);
		soundText.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
		
		musicText=GameObject.Find("music").GetComponent<GUITexture>();
		resize.buttoncalculations(musicText.gameObject.GetComponent<GUITexture>().pixelInset.width,musicText.gameObject.GetComponent<GUITexture>().pixelInset.height);
		musicText.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
		
		if(gamestatics.isMusicOn)
		{
			musicOn.gameObject.SetActive(true);
			musicOff.gameObject.SetActive(false);
		}
		else
		{
			musicOff.gameObject.SetActive(true);
			musicOn.gameObject.SetActive(false);
		}
		
		soundOn=GameObject.Find("soundboxon").GetComponent<GUITexture>();
		resize.buttoncalculations(soundOn.gameObject.GetComponent<GUITexture>().pixelInset.width,soundOn.gameObject.GetComponent<GUITexture>().pixelInset.height);
		soundOn.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
		
		soundOff=GameObject.Find("soundboxoff").GetComponent<GUITexture>();
		resize.buttoncalculations(soundOff.gameObject.GetComponent<GUITexture>().pixelInset.width,soundOff.gameObject.GetComponent<GUITexture>().pixelInset.height);
		soundOff.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
		
		
		if(gamestatics.isSoundOn)
		{
			soundOff.gameObject.SetActive(false);
			soundOn.gameObject.SetActive(true);
		}
		else
		{
			soundOff.gameObject.SetActive(true);
			soundOn.gameObject.SetActive(false);
		}
		strip=GameObject.Find("strip").GetComponent<GUITexture>();
		resize.buttoncalculations(strip.gameObject.GetComponent<GUITexture>().pixelInset.width,strip.gameObject.GetComponent<GUITexture>().pixelInset.height);
		strip.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);

				steerText=GameObject.Find("steer").GetComponent<GUITexture>();
		resize.buttoncalculations(steerText.gameObject.GetComponent<GUITexture>().pixelInset.width,steerText.gameObject.GetComponent<GUITexture>().pixelInset.height);
		steerText.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);

				tiltText=GameObject.Find("tilt").GetComponent<GUITexture>();
		resize.buttoncalculations(tiltText.gameObject.GetComponent<GUITexture>().pixelInset.width,tiltText.gameObject.GetComponent<GUITexture>().pixelInset.height);
		tiltText.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);

				textcontrol=GameObject.Find("textcontrol").GetComponent<GUITexture>();
		resize.buttoncalculations(textcontrol.gameObject.GetComponent<GUITexture>().pixelInset.width,textcontrol.gameObject.GetComponent<GUITexture>().pixelInset.height);
		textcontrol.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);

		steerOn=GameObject.Find("steeron").GetComponent<GUITexture>();
		resize.buttoncalculations(steerOn.gameObject.GetComponent<GUITexture>().pixelInset.width, steerOn.gameObject.GetComponent<GUITexture>().pixelInset.height);
		steerOn.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
		
		steerOff=GameObject.Find("steeroff").GetComponent<GUITexture>();
		resize.buttoncalculations(steerOff.gameObject.GetComponent<GUITexture>().pixelInset.width, steerOff.gameObject.GetComponent<GUITexture>().pixelInset.height);
		steerOff.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);

		tiltOn=GameObject.Find("tilton").GetComponent<GUITexture>();
		resize.buttoncalculations(tiltOn.gameObject.GetComponent<GUITexture>().pixelInset.width, tiltOn.gameObject.GetComponent<GUITexture>().pixelInset.height);
		tiltOn.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
		
		tiltOff=GameObject.Find("tiltoff").GetComponent<GUITexture>();
		resize.buttoncalculations(tiltOff.gameObject.GetComponent<GUITexture>().pixelInset.width, tiltOff.gameObject.GetComponent<GUITexture>().pixelInset.height);
		tiltOff.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);

		if(PlayerPrefs.GetInt(gameprefs.controlmode)==1)
		{
			steerOff.gameObject.SetActive(false);
			steerOn.gameObject.SetActive(true);
			tiltOff.gameObject.SetActive(true);
			tiltOn.gameObject.SetActive(false);
		}
		else
		{
			steerOff.gameObject.SetActive(true);
			steerOn.gameObject.SetActive(false);
			tiltOff.gameObject.SetActive(false);
			tiltOn.gameObject.SetActive(true);
		}
		bgmusic=GameObject.Find("BGMusic");
		checkBgSound();
		
		btnsound=GameObject.Find("ButtonSound");
		
		
		back=GameObject.Find("back").GetComponent<GUITexture>();
		resize.buttoncalculations(back.gameObject.GetComponent<GUITexture>().pixelInset.width, back.gameObject.GetComponent<GUITexture>().pixelInset.height);
		back.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
		
	}
	
	
	private void CheckOnClick(Vector2 pos)
	{
		if( (musicOn.GetScreenRect().Contains(pos) || musicOn.HitTest(pos)))
		{
			  if(!clicked && musicOn.gameObject.activeInHierarchy)
			{
				print ("switch off music");
				playbtnSound();
				musicOff.gameObject.SetActive(true);
				musicOn.gameObject.SetActive(false);
				gamestatics.isMusicOn=false;
				clicked=true;
				bgmusic.GetComponent<AudioSource>().Stop();
				PlayerPrefs.SetString("isMusicOn","false");
			}
		}

		if( (musicOff.GetScreenRect().Contains(pos) ||  musicOff.HitTest(pos)))
		{
			 if(!clicked &&  musicOff.gameObject.activeInHierarchy)
			{
				print ("switch on music");
				playbtnSound();
				musicOff.gameObject.SetActive(false);
				musicOn.gameObject.SetActive(true);
				gamestatics.isMusicOn=true;
				clicked=true;
				 bgmusic.GetComponent<AudioSource>().Play();
				PlayerPrefs.SetString("isMusicOn","true");
			}
		}
		
		if( (soundOn.GetScreenRect().Contains(pos) || soundOn.HitTest(pos)))
		{
			if(!clicked && soundOn.gameObject.activeInHierarchy)
			{
				print ("Sound off");
				playbtnSound();
				gamestatics.isSoundOn=false;
				clicked=true;
				soundOn.gameObject.SetActive(false);
				soundOff.gameObject.SetActive(true);
				btnsound.GetComponent<AudioSource>().Stop();
				PlayerPrefs.SetString("isSoundOn","false");
			}
		}

		if( (soundOff.GetScreenRect().Contains(pos) || soundOff.HitTest(pos)))
		{
			if(!clicked && soundOff.gameObject.activeInHierarchy)
			{
				print ("Sound On");
				gamestatics.isSoundOn=true;
				soundOn.gameObject.SetActive(true);
				soundOff.gameObject.SetActive(false);
				clicked=true;
				btnsound.GetComponent<AudioSource>().Play();
				PlayerPrefs.SetString("isSoundOn","true");
			}
		}

		if( (steerOn.GetScreenRect().Contains(pos) || steerOn.HitTest(pos)))
		{
			if(steerOn.gameObject.activeInHierarchy)
			{
				print ("switch off steer");
playbtnSound();
				steerOff.gameObject.SetActive(true);
				steerOn.gameObject.SetActive(false);
				tiltOff.gameObject.SetActive(false);
				tiltOn.gameObject.SetActive(true);
				clicked=true;
				PlayerPrefs.SetInt(gameprefs.controlmode,2);
			}
		}

		if( (steerOff.GetScreenRect().Contains(pos) ||  steerOff.HitTest(pos)))
		{
			 if(steerOff.gameObject.activeInHierarchy)
			{
				print ("switch on steer");
playbtnSound();
				steerOff.gameObject.SetActive(false);
				steerOn.gameObject.SetActive(true);
				tiltOff.gameObject.SetActive(true);
				tiltOn.gameObject.SetActive(false);
				clicked=true;
				PlayerPrefs.SetInt(gameprefs.controlmode,1);
			}
		}

		if( (tiltOn.GetScreenRect().Contains(pos) || tiltOn.HitTest(pos)))
		{
			if(tiltOn.gameObject.activeInHierarchy)
			{
				print ("tilit off");
playbtnSound();
				steerOff.gameObject.SetActive(false);
				steerOn.gameObject.SetActive(true);
				tiltOff.gameObject.SetActive(true);
				tiltOn.gameObject.SetActive(false);
				clicked=true;
				PlayerPrefs.SetInt(gameprefs.controlmode,1);
			}
		}

		if( (tiltOff.GetScreenRect().Contains(pos) || tiltOff.HitTest(pos)))
		{
			if(tiltOff.gameObject.activeInHierarchy)
			{
				print ("tilt on");
playbtnSound();
				steerOff.gameObject.SetActive(true);
				steerOn.gameObject.SetActive(false);
				tiltOff.gameObject.SetActive(false);
				tiltOn.gameObject.SetActive(true);
				clicked=true;
				PlayerPrefs.SetInt(gameprefs.controlmode,2);
			}
		}

		if( (back.GetScreenRect().Contains(pos) || back.HitTest(pos)))
		{
			playBackbtnSound();
			gamestatics.nextMenu=GameMenus.menu;
			gamestatics.LoadNextLevel();
		}

	

		PlayerPrefs.Save();
	}
	
	void Update()
	{
				Vector2 pos = Input.mousePosition;
		if( Input.GetMouseButtonDown(0) && Input.touchCount==0)
		{
			clicked=false;
			CheckOnClick(pos);
		}
		
		for(int i =0;i<Input.touchCount; i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				clicked=false;
				CheckOnClick(Input.touches[i].position);
			}
		}
		
		#if(UNITY_ANDROID)
		if(Application.platform == RuntimePlatform.Android)
		{
		if(Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Escape)|| Input.GetKey(KeyCode.Home))
		{
playBackbtnSound();
				gamestatics.nextMenu=GameMenus.menu;
				gamestatics.LoadNextLevel();
		}
		}
#endif
		
		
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
	void OnGUI() {
		GUI.skin = uiskin;
		GUI.color = Color.white;
		int FontSize=Screen.height/15;
		
		float resW = Screen.width/2.4f;
		float resH = Screen.height/6f;
		
		
		GUI.skin.label.fontSize = FontSize;
			GUI.Label(new Rect(resW,resH,resW+300,resH+100),"Options");
	}

}
