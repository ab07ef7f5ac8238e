/*
 * Turns presses into two shared static flags, accelG and deAccelG. Start sizes the accelerate and
 * brake textures through resize and keeps those sizes as each button's rest rect. Each frame
 * Update clears both flags and restores the rest rects. It then sends each touch point, and the
 * left mouse position while held, to MovementControl, which sets the flag for a button under that
 * point and shrinks it; the up and down arrow keys also set the flags.
 */
using UnityEngine;

public class multitouch : MonoBehaviour {
	public static bool accelG;
	public static bool deAccelG;
	public static bool gearG;

	public GUITexture Gbrake;
	//accelerate
	public GUITexture GDrivee;
	private GameObject gearsetup;
	
	
	public bool DriveBackwards;
	public bool Drive;
	
	private int BTouchCount;
	
	private bool Released;
	
	
	public static GameObject controls;
	
	private Rect accelRect;
	private Rect brakeRect;
	
	private GameObject lvlMusic;
	private GameObject brakeSound;
	
	/// <summary>
	/// Each button is tested on its own, so one point inside both rects sets both flags. A hit
	/// shrinks the inset to 1/1.2 of the rest size, so 160x80 becomes about 133x67.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if( GDrivee.GetScreenRect().Contains(position) ||  GDrivee.HitTest(position))
		{
			GDrivee.pixelInset = new Rect(0,0,accelRect.width/1.2f, accelRect.height/1.2f);
			accelG=true;
			
			
				}else
				{
					GDrivee.pixelInset=accelRect;
				}
				
				if(Gbrake.GetScreenRect().Contains(position) ||  Gbrake.HitTest(position))
				{
					deAccelG=true;
					
					Gbrake.pixelInset = new Rect(0,0,brakeRect.width/1.2f, brakeRect.height/1.2f);
					
					
				}
				else
				{
					Gbrake.pixelInset=brakeRect;
				}
				
			}
			
			// Use this for initialization
			void Start () {
		gearG=false;
			Input.multiTouchEnabled=true;
				
				// buttoncalculations writes its results to static fields, so it must run just
				// before the line that reads them. Both the width and the height divide
				// Screen.width: a width of 800 with divisors 5 and 10 gives 160x80.
				resize.buttoncalculations(GDrivee.gameObject.GetComponent<GUITexture>().pixelInset.width, GDrivee.gameObject.GetComponent<GUITexture>().pixelInset.height);	
				GDrivee.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
				accelRect=GDrivee.pixelInset;
				
				
				resize.buttoncalculations(Gbrake.gameObject.GetComponent<GUITexture>().pixelInset.width, Gbrake.gameObject.GetComponent<GUITexture>().pixelInset.height);	
				Gbrake.pixelInset = new Rect(0,0,Screen.width/resize.yResizeVal, Screen.width/resize.finalVariationResolution);
				brakeRect=Gbrake.pixelInset;
				
				lvlMusic=GameObject.Find("lvlmusic");
				brakeSound=GameObject.Find("Brakes");
				
				controls=GameObject.Find("controls");
				if(controls==null)
				{	 Debug.LogError("unable to find obj controls");}
				
				controls.SetActive(true);

	}
	
	// Update is called once per frame
	void Update () 
	{
		// The flags reflect only this frame's input, so with no touch, mouse button or arrow key
		// held, both stay false.
		accelG=false;
			deAccelG=false;
			
			GDrivee.pixelInset=accelRect;
			Gbrake.pixelInset=brakeRect;
			
			for(int i = 0; i < Input.touchCount; i++)
			{
				MovementControl(Input.touches[i].position);
				
			}
			if(Input.GetMouseButton(0))
			{
				MovementControl(Input.mousePosition);
			}
			
			
			
			if(Input.GetKey(KeyCode.UpArrow))
			{
				accelG=true;
			}
			if(Input.GetKey(KeyCode.DownArrow))
			{
				deAccelG=true;
			}
	}
		void OnMouseDrag() {
		}
}
