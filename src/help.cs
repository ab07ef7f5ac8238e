/*
 * Runs the help screen: it sizes the back button and the help image to the screen and plays or
 * stops the menu music by the music setting. It returns to the menu when back is tapped or
 * clicked, or when an Android system key is pressed.
 */
using UnityEngine;

public class help : MonoBehaviour {

	GUITexture back,helpTexture;

	GameObject backbtnsound,bgmusic,btnsound;

	void Start(){

		back=(GameObject.Find("back").GetComponent<GUITexture>());

		// Each texture's inset is sized from the screen width alone, after the texture's current
		// width and height are passed to resize.buttoncalculations.
		resize.buttoncalculations (back.gameObject.GetComponent<GUITexture>().pixelInset.width,back.gameObject.GetComponent<GUITexture>().pixelInset.height);
		back.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution );


		helpTexture=(GameObject.Find("help").GetComponent<GUITexture>());
		
		resize.buttoncalculations (helpTexture.gameObject.GetComponent<GUITexture>().pixelInset.width,helpTexture.gameObject.GetComponent<GUITexture>().pixelInset.height);
		helpTexture.pixelInset=new Rect(0,0,Screen.width/resize.yResizeVal,Screen.width/resize.finalVariationResolution );
		
		backbtnsound=GameObject.Find("BackButtonSound");
		bgmusic=GameObject.Find("BGMusic_Menu");

		checkBgSound();
	}

	void Update(){

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape loads scene index 0 directly rather than going through gamestatics.
			Application.LoadLevel(0);
		}

		Vector2 pos = Input.mousePosition; 
		for(int i=0;i<Input.touchCount;i++){ 
			if(Input.GetTouch(i).phase==TouchPhase.Began && back.HitTest(Input.touches[i].position)){
				playBackbtnSound();

				gamestatics.nextMenu=GameMenus.menu;
				gamestatics.LoadNextLevel();
			}
		}
		
		if(Input.GetMouseButtonDown(0)){
			
			if(back.GetScreenRect().Contains(pos)){
				playBackbtnSound();
				gamestatics.nextMenu=GameMenus.menu;
				gamestatics.LoadNextLevel();
			}
			
		}
		
		if(Application.platform == RuntimePlatform.Android){
			
			
			// GetKey stays true while a key is held, so this fires every frame the key is down. On
			// Android, Escape also meets the check above.
			if(Input.GetKey(KeyCode.Home)
			   || Input.GetKey(KeyCode.Escape)
			   || Input.GetKey(KeyCode.Menu)){
				playBackbtnSound();
				gamestatics.nextMenu=GameMenus.menu;
				gamestatics.LoadNextLevel();
				
			}
		}
	}
	
	void playBackbtnSound(){
		
		if(gamestatics.isSoundOn){
			backbtnsound.GetComponent<AudioSource>().Play();
		}
	}
	
	void checkBgSound(){
		
		if(gamestatics.isMusicOn){
			bgmusic.GetComponent<AudioSource>().Play();
			
		}else{
			bgmusic.GetComponent<AudioSource>().Stop();
		}
	}
	
}
