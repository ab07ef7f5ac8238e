/*
 * Gear-stick control: a knob texture (gear) sits on a track (gearset), and a vertical drag that
 * begins on the track snaps the knob to a low or high slot and sets the static swipegear flag.
 * Start sizes both from Screen.width; the button calculation helpers only fill private fields.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {
	private bool webp;
	public GameObject gear;
	public GUITexture gearset;
	private bool isclicked ;
	private Vector2 pos1=new Vector2(0,0);
	private Vector2 pos2=new Vector2(0,0);
	private bool isdown;
	private bool isright;
	private bool isup;
	private float initialVariationResolution;
	private float xResizeVal;
	private float yResizeVal;
	private float finalVariationResolution;
	public static bool swipegear;
	public static bool park;
	private bool enableGearMov;
	
	// Use this for initialization
	void Start () {
		webp = false;
		pos1=new Vector2(0,0);
		pos2=new Vector2(0,0);
		// gear gets its GUITexture here, so Update's GetComponent calls depend on Start having
		// run.
		gear.AddComponent<GUITexture>().texture = Resources.Load ("mover") as Texture2D; 
		gearset.GetComponent<GUITexture>().pixelInset=new Rect(20,-005, Screen.width/18, Screen.width/6);
		float scalenum =0.6f;
		if (Screen.width > 1024) {
			scalenum -=0.1f;
		}
		// At 1280 pixels wide scalenum is 0.5, the track is 1280/18 = 71 pixels wide in integer
		// division, and the knob sits at x 35.5 as a 51-pixel square.
		gear.GetComponent<GUITexture>().pixelInset=new Rect(gearset.pixelInset.width*scalenum,gearset.GetComponent<GUITexture>().pixelInset.height/1.5f,Screen.width/25,Screen.width/25);
		
		swipegear = false;
		park=false;
		
		
	}
	void getBtnRect(float buttonwidth,float buttonheight){
		initialVariationResolution =buttonwidth/buttonheight;
	}
	void resizeBtnWidth(float buttonwidth,float pageres,float minscreen){
		xResizeVal =buttonwidth*minscreen/pageres;
	}
	void resizeBtnHeight(float minscreen,float xdashval){
		yResizeVal =minscreen/xdashval;
	}
	void adjustYFitResol(){
		finalVariationResolution =initialVariationResolution*yResizeVal;
	}
	/// <summary>
	/// Chained, finalVariationResolution works out to pageres / buttonheight, since buttonwidth and
	/// minscreen cancel: pageres 1920 and height 96 give 20.
	/// </summary>
	void buttoncalculations(float buttonwidth ,float buttonheight,float pageres,float minscreen){
		
		getBtnRect(buttonwidth,buttonheight);
		resizeBtnWidth(buttonwidth,pageres,minscreen);
		resizeBtnHeight(minscreen,xResizeVal);
		adjustYFitResol();
	}
	
	// Update is called once per frame
	
	
	void Update () {
		
		
		for (int i =0; i< Input.touchCount; i++) {
			// Every phase is handled only while the touch is over gearset, so moves and releases
			// outside it are ignored.
			if (gearset.HitTest (Input.GetTouch(i).position)) {
				if (Input.GetTouch (i).phase == TouchPhase.Began) {
					pos1 = Input.GetTouch (i).position;	
					pos2 = Input.GetTouch (i).position;
					enableGearMov = true;
				}
				if (Input.GetTouch (i).phase == TouchPhase.Moved && enableGearMov) {
				    pos2 = Input.GetTouch (i).position;	
					
					// pos1 stays at the touch-down point, so this measures total drag: over 3
					// pixels downward picks the low slot and sets swipegear; over 3 upward picks
					// the high slot and clears it.
					if(pos1.y-pos2.y>3){
						gear.GetComponent<GUITexture>().texture = Resources.Load ("Up") as Texture2D; 
						// Low slot at track height / 8.35 versus / 1.5 for the high one: a
						// 200-pixel-tall track puts them near 24 and 133.
						gear.GetComponent<GUITexture>().pixelInset=new Rect(gearset.pixelInset.width*0.5f,gearset.GetComponent<GUITexture>().pixelInset.height/8.35f,Screen.width/25,Screen.width/25);
						isdown=true;
						isup=false;
						swipegear = true;
						
					}
					else if(pos1.y-pos2.y<-3){ 
						gear.GetComponent<GUITexture>().texture = Resources.Load ("Up") as Texture2D; 
						gear.GetComponent<GUITexture>().pixelInset=new Rect(gearset.pixelInset.width*0.5f,gearset.GetComponent<GUITexture>().pixelInset.height/1.5f,Screen.width/25,Screen.width/25);	
						isup=true;
						isdown=false;
						swipegear = false;
					}
					
				}
				if (Input.GetTouch (i).phase == TouchPhase.Ended) {
					enableGearMov =false;
					pos1 = Vector2.zero;
					pos2 = Vector2.zero;
					
				}			
				
			}
		}
		
	}
}
