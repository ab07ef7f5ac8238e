/*
 * Drives a physics bus in Unity. In FixedUpdate, Control turns touch, tilt or keyboard input into
 * motor, brake and steering values on four WheelColliders. In LateUpdate, HandBrake reads the
 * brake input again and applies its own braking and rear-wheel friction on top. Update spins and
 * places the visible wheel meshes to match the colliders, toggles the brake lights and background
 * music, and makes the body kinematic once the level fails. Static flags such as isIntro,
 * isPaused, isLevelFail and isLevelCompleted are shared with other scripts and gate driving, sound
 * and the timer. The friction stiffness captured in Start is the baseline that braking swaps for
 * slip values and later restores.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BusMovement : MonoBehaviour {

	public static string debugStamnt="no";
	public static  int camViewValue=1;
	public static int maxCameraViews=1 ;
	public static float damageOnCollision = 0.1f;
	public static float health=100;
 	/// <summary>
 	/// Local-space offset copied to Rigidbody.centerOfMass in Start, replacing the value Unity
 	/// computes from the colliders.
 	/// </summary>
 	public Vector3 centerOfMass;
	public static   float maxSteerAtonce = 1f;
   
	/// <summary>
	/// Physics wheels. In the code shown, motor torque goes only to the rear pair (RL, RR) and
	/// steering only to the front pair.
	/// </summary>
	public WheelCollider wheelFL ;
	public WheelCollider wheelFR ;
	public WheelCollider wheelRL ;
	public WheelCollider wheelRR ;
	/// <summary>
	/// Visible wheel meshes. Update spins them from collider rpm, and WheelPosition moves them to
	/// the collider's contact point.
	/// </summary>
	public Transform wheelFLTrans ;
	public Transform wheelFRTrans ;
	public Transform wheelRLTrans ;
	public Transform wheelRRTrans ;
    /// <summary>
    /// Speed computed in Control from the rear-left wheel's rpm and rounded to a whole number. It
    /// is positive moving forward and negative in reverse, and HandBrake branches on its sign.
    /// </summary>
    public float currentSpeed;
	
	public GameObject backLightObjectLeft;
	public GameObject backLightObjectRight;

	/// <summary>
	/// Control sets this from the brake button, but HandBrake overwrites it every LateUpdate, and
	/// BackLight reads it in Update.
	/// </summary>
	private bool braked;

	/// <summary>
	/// Baseline stiffness read from the rear-right wheel in SetValues, and the slip stiffness
	/// HandBrake gives the rear wheels while braking forward.
	/// </summary>
	private float mySidewayFriction;
	private float myForwardFriction;
	private float slipSidewayFriction;
	private float slipForwardFriction;
	
	
	public Texture2D speedOMeterDial;
	public Texture2D speedOMeterPointer;

	/// <summary>
	/// Static game-state flags shared with other scripts. isIntro, isLevelFail and isLevelCompleted
	/// stop Control in FixedUpdate, and OnGUI also stops while isPaused is set.
	/// </summary>
	public static bool isPaused;
	public static bool isLevelFail;
	public static bool isLevelCompleted;
	public static bool isIntro;
   
	public static string selectedtruck;
	GameObject bgmusic;

	public AudioClip busEngineSound;
	public AudioClip busrevEngineSound;

	public AudioClip busbrakeSound ;

	/// <summary>
	/// busSound loops the engine clips. busbrakeSoundSrc plays the brake clip as a one-shot, so
	/// braking never replaces the engine clip.
	/// </summary>
	AudioSource busSound;
	AudioSource busbrakeSoundSrc;
	/// <summary>
	/// Lets the brake sound start once per press: HandBrake clears it when the sound starts and
	/// sets it again when the brake is released.
	/// </summary>
	bool playOnce=true;

	bool isAccelerate;
	bool isreverse;
	private int showlvlFail  ;

	public static bool islevelTimeUp;

    GameObject steerMesh;
	GameObject man;
	GameObject chair;
	void Start () {
		
		GetComponent<Rigidbody>().centerOfMass = centerOfMass;
		// PlayerPrefs.GetInt returns 0 for a missing key, so any value other than 1 selects tilt.
		// The editor mode is never chosen here.
		mode = PlayerPrefs.GetInt(gameprefs.controlmode) == 1 ? ControlMode.steer : ControlMode.tilt;

		_timer = GameObject.Find("TimerText").GetComponent<Text>();
   		// Must run before the first LateUpdate, because HandBrake restores the rear friction to
   		// the baseline values captured here.
   		SetValues();
		glowTexture=Resources.Load("Timer") as Texture2D;


		busSound = gameObject.AddComponent<AudioSource>();
		busSound.volume=0.8f;
		busbrakeSoundSrc = gameObject.AddComponent<AudioSource>();
		busbrakeSoundSrc.volume=0.6f;

        // checkBgSound uses bgmusic on the next line and in every Update, so this lookup has to
        // come first.
        bgmusic = GameObject.Find("BGMusic");
        checkBgSound();
        steerMesh =GameObject.FindGameObjectWithTag("steer") ;      
	  	prevAngle  = 0;
        // Physics drives the bus from here on. checkLevelFail and stopMovement set it back to
        // kinematic to freeze it.
        GetComponent<Rigidbody>().isKinematic=false;
   
		// Found by object name here. disableMan and enableMan search by tag instead when the
		// reference is null.
		man=GameObject.Find("man");
		if(man==null)
		{
			print("did nt founc man");
		}

		chair =GameObject.FindGameObjectWithTag("chair");
		if(chair==null)
		{
			print("did nt founc chiar");
		}

		// Static fields keep their values across scene loads, so the time-up flag and health are
		// reset for each level.
		showlvlFail=0;
		islevelTimeUp=false;
		health=100;
		
		isIntro=true;
		// While isIntro is true, FixedUpdate skips Control, so the bus cannot be driven until
		// another script clears it.
		multitouch.controls.SetActive(false);
		// Sends disabletheHUD to the GameBtns object, which must exist in the scene.
		GameObject.Find("GameBtns").SendMessage("disabletheHUD");
	}
  
	void Update () {
		// Set every frame. The tilt branch of Control compares this screen orientation with the
		// device orientation.
		Screen.orientation =ScreenOrientation.AutoRotation;

		checkBgSound();
        // rpm / 60 * 360 is degrees per second. For example, 120 rpm gives 720°/s, which is 14.4°
        // over a 0.02 s frame.
        wheelFLTrans.Rotate(wheelFL.rpm / 60* 360 * Time.deltaTime,0,0);
        wheelFRTrans.Rotate(wheelFR.rpm / 60* 360 * Time.deltaTime,0,0);
        wheelRLTrans.Rotate(wheelRL.rpm / 60* 360 * Time.deltaTime,0,0);       
        wheelRRTrans.Rotate(wheelRR.rpm / 60* 360 * Time.deltaTime,0,0);

		// The mesh's local Y angle becomes the collider's steerAngle minus the mesh's current
		// local Z angle. X (the spin) and Z are kept.
		float angleFL =wheelFL.steerAngle-wheelFLTrans.localEulerAngles.z;
		wheelFLTrans.localEulerAngles = new Vector3(wheelFLTrans.localEulerAngles.x,angleFL,wheelFLTrans.localEulerAngles.z);

		float angleFR =wheelFR.steerAngle-wheelFRTrans.localEulerAngles.z;
		wheelFRTrans.localEulerAngles = new Vector3(wheelFRTrans.localEulerAngles.x,angleFR,wheelFRTrans.localEulerAngles.z);

		// BackLight reads braked as HandBrake left it in the previous LateUpdate.
		BackLight();
		WheelPosition();
		ReverseSlip();
		checkLevelFail();	
	}
	IEnumerator waittoshowlvlfail()
	{
		yield return new WaitForSeconds(0.2f);
	}
	/// <summary>
	/// Runs every Update while isLevelFail is set. It hides the touch controls and makes the
	/// Rigidbody kinematic so the bus is no longer simulated.
	/// </summary>
	void checkLevelFail()
	{
		if(isLevelFail )
		{
			multitouch.controls.SetActive(false);
			GetComponent<Rigidbody>().isKinematic=true;
		   	StartCoroutine("waittoshowlvlfail");

		}

	}
	
 
	/// <summary>
	/// Hides the driver and chair, first looking each up by tag if the stored reference is null.
	/// </summary>
	public void disableMan()
	{
		if(man==null)
		{
			man= GameObject.FindGameObjectWithTag("man");
		}
		if(man.activeInHierarchy){
			man.SetActive(false);
		}

		if(chair==null)
		{
			chair= GameObject.FindGameObjectWithTag("chair");
		}
		if(chair.activeInHierarchy){
			chair.SetActive(false);
		}
	}
  	/// <summary>
  	/// The chair is shown at once, but man is shown 0.1 s later through Invoke. Invoke calls
  	/// EnableMan by its exact name, a different method from this one.
  	/// </summary>
  	public void enableMan()
	{
		if(man==null)
		{
			man= GameObject.FindGameObjectWithTag("man");
		}
		if(!man.activeInHierarchy){			
	   	  	Invoke("EnableMan",0.1f);
		}

		if(chair==null)
		{
			chair= GameObject.FindGameObjectWithTag("chair");
		}
		if(!chair.activeInHierarchy){			
			chair.SetActive(true);
		}
	}
	void EnableMan()
	{
		man.SetActive(true);
	}
	/// <summary>
	/// The rear-right wheel's stiffness serves as the baseline for both pairs: ReverseSlip applies
	/// it to the front wheels every frame. camViewValue is reset to 0 even though its initializer
	/// is 1.
	/// </summary>
	void SetValues()
	{
		myForwardFriction = wheelRR.forwardFriction.stiffness;
		mySidewayFriction = wheelRR.sidewaysFriction.stiffness;
		slipForwardFriction = 0.05f;
		slipSidewayFriction = 0.085f;
 		
		tempVer = 0;
  		tempHor = 0;
 		
 		steeringangle = 0;

		steer = 0;
  		camViewValue = 0;
 
	}
	
	/// <summary>
	/// Runs after Update every frame, so braking decided here overrides the brake state Control set
	/// during physics steps.
	/// </summary>
	void LateUpdate()
	{
		HandBrake();
	}
	
	/// <summary>
	/// Freezes the bus and sends deactivateMovement to every object tagged AI.
	/// </summary>
	void stopMovement()
	{
		if(!GetComponent<Rigidbody>().isKinematic)
			GetComponent<Rigidbody>().isKinematic=true;
		 GameObject[] ai = GameObject.FindGameObjectsWithTag("AI");
		 for(int i=0;i<ai.Length;i++)
		 {
			 ai[i].SendMessage("deactivateMovement");
		 }
	
	}
	/// <summary>
	/// Forces are applied here at the fixed timestep. isPaused does not stop this.
	/// </summary>
	void FixedUpdate()
	{
        
		if(!isIntro && !isLevelCompleted  && !isLevelFail )
			Control();
		
	}
	
	/// <summary>
	/// Chooses one of three branches by mode: steer (touch buttons plus an on-screen wheel), tilt
	/// (accelerometer), or editor (Input axes). Each branch computes speed, drives the rear wheels
	/// within the speed limits, brakes them when the throttle is released, and scales steering by
	/// speed.
	/// </summary>
	void Control()
	{

		if(mode == ControlMode.steer)
		{
			 
			// Input is read from static fields that other scripts set: multitouch buttons, the
			// steerworking wheel angle and the changetexture gear swipe.
			isAccelerate = multitouch.accelG;
			isbrake =multitouch.deAccelG;
			  steeringangle=steerworking.wheelAngle;
			 isreverse = changetexture.swipegear;
	
				// Example: radius 0.5 and rpm 200 give 6 * 0.5 * 200 * 60 / 1000 = 36. Negative
				// rpm gives a negative speed.
				currentSpeed = 6 * wheelRL.radius * wheelRL.rpm * 60 / 1000;
				
				currentSpeed = Mathf.Round(currentSpeed);
				
		
				// The drive test below needs the throttle held, the brake released and
				// currentSpeed strictly between -maxReverseSpeed and topSpeed (-50 and 150 by
				// default). Outside that window the motor torque is zeroed, which caps the speed.
				braked=isbrake;
				//simple forword and reverse
				if(isAccelerate && !isbrake && currentSpeed > -maxReverseSpeed   && currentSpeed < topSpeed)
				{
					timeStopAccel=0;
					isOnOnce=true;

				 if(!isreverse)
				 {
					
					// If the reverse clip is still playing, the name comparison switches busSound
					// back to the forward engine clip.
					if(gamestatics.isSoundOn && !isLevelCompleted && !isLevelFail&& !isPaused )
					{
						if(!busSound.isPlaying)
						{
							busSound.clip=busEngineSound;
							busSound.Play();
						}
						else if(busSound.clip.name!=busEngineSound.name)
						{
								busSound.Stop();
								busSound.clip=busEngineSound;
								busSound.Play();
						}
						
					}
					// With the default maxTorque of 50, each rear wheel gets 1500. Reverse uses
					// -1500.
					wheelRR.motorTorque =  maxTorque*30;
					wheelRL.motorTorque =  maxTorque*30;
				}
				 else if(isreverse)
				 {

						if(gamestatics.isSoundOn && !isLevelCompleted && !isLevelFail&& !isPaused )
					{
						if(!busSound.isPlaying)
						{
							busSound.clip=busrevEngineSound;
							busSound.Play();
						}
						else if(busSound.clip.name!=busrevEngineSound.name)
						{
								busSound.Stop();
								busSound.clip=busrevEngineSound;
								busSound.Play();
						}
					
					}
					
					wheelRR.motorTorque =  maxTorque*-30;
					wheelRL.motorTorque =  maxTorque*-30;
				}
				}
				else 
				{

								
			
									wheelRR.motorTorque = 0;
									wheelRL.motorTorque = 0;
									
				}
	
		
				//simple deaccelration
				if(!isAccelerate)
				{
					// Releasing the throttle puts decellarationSpeed (default 30) of brake torque
					// on the rear wheels and stops the engine sound, so the bus coasts to a stop.
					wheelRR.brakeTorque = decellarationSpeed;
					wheelRL.brakeTorque = decellarationSpeed;
					if(busSound.isPlaying)
					{
						busSound.Stop();
					}

				}
				else
				{
					wheelRR.brakeTorque = 0;
					wheelRL.brakeTorque = 0;
				}
		
				
				// Mathf.Lerp clamps t to 0..1. At 25 m/s with the default 50, t is 0.5 and the
				// angle is Lerp(10, 1, 0.5) = 5.5°. At 50 m/s or more it stays at 1°.
				float speedFactor = GetComponent<Rigidbody>().velocity.magnitude / lowestSteerAtSpeed;
		
		
				float currentSteerAngle = Mathf.Lerp( lowSpeedSteerAngel, highSpeedSteerAngel, speedFactor);
				// The wheel angle is clamped to ±360 and normalised with its sign flipped. An
				// on-screen angle of 180 gives steer = -0.5, so a 5.5° limit becomes -2.75°.
				steer =-(Mathf.Clamp(steeringangle,-360,360)/360);
		
				
				
				currentSteerAngle*= steer;
				
				wheelFL.steerAngle = currentSteerAngle;
				wheelFR.steerAngle = currentSteerAngle;
				
				prevAngle = currentSteerAngle;

				
		}
		else if(mode== ControlMode.tilt)
		{
			
			isAccelerate = multitouch.accelG;
			isbrake =multitouch.deAccelG;			
			 isreverse = changetexture.swipegear;
			
			currentSpeed = 6 * wheelRL.radius * wheelRL.rpm * 60 / 1000;
			
			currentSpeed = Mathf.Round(currentSpeed);
			print("reves"+isreverse.ToString());
			braked =isbrake;
			//simple forword and reverse
			if(isAccelerate && !braked && currentSpeed > -maxReverseSpeed   && currentSpeed < topSpeed )
			{
				timeStopAccel=0;
				isOnOnce = true;
				
				if(!isreverse) 
				{
						if(gamestatics.isSoundOn && !isLevelCompleted && !isLevelFail && !isPaused )
					{
						if(!busSound.isPlaying)
						{
							busSound.clip=busEngineSound;
							busSound.Play();
						}
						else if(busSound.clip.name!=busEngineSound.name)
						{
								busSound.Stop();
								busSound.clip=busEngineSound;
								busSound.Play();
						}
					
					}
					
					wheelRR.motorTorque = maxTorque*30;
					wheelRL.motorTorque = maxTorque*30;
				}
				else if(isreverse)
				{
						if(gamestatics.isSoundOn && !isLevelCompleted && !isLevelFail && !isPaused )
					{
						if(!busSound.isPlaying)
						{
							busSound.clip=busrevEngineSound;
							busSound.Play();
						}
						else if(busSound.clip.name!=busrevEngineSound.name)
						{
								busSound.Stop();
								busSound.clip=busrevEngineSound;
								busSound.Play();
						}
					
					}
					
					wheelRR.motorTorque = maxTorque*-30;
					wheelRL.motorTorque = maxTorque*-30;
				}
			}
			else 
			{
					wheelRR.motorTorque = 0;
					wheelRL.motorTorque = 0;
			}
			//simple deaccelration
			if(!isAccelerate)
			{
				wheelRR.brakeTorque = decellarationSpeed;
				wheelRL.brakeTorque = decellarationSpeed;
				if(busSound.isPlaying)
				{
					busSound.Stop();
				}
				
			}
			else
			{
				wheelRR.brakeTorque = 0;
				wheelRL.brakeTorque = 0;
			}
	
		
		
			
			float speedFactor = GetComponent<Rigidbody>().velocity.magnitude / lowestSteerAtSpeed;
			
			
			float currentSteerAngle = Mathf.Lerp( lowSpeedSteerAngel, highSpeedSteerAngel, speedFactor);
			// upsidedown becomes -1 when the device reports a landscape side that the screen is
			// not currently in. This flips the sign of the tilt.
			float upsidedown=1;
			//upsidedown code
			if(Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
			{
					upsidedown=-upsidedown;
  			}
			if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation !=ScreenOrientation.LandscapeLeft)
			{
					upsidedown=-upsidedown;
  			}
			// Tilt x is clamped to ±1 and scales the speed-limited angle. For example, x = 0.3 at
			// the 10° low-speed limit steers 3°.
			steer = Input.acceleration.x*upsidedown;
			steer =Mathf.Clamp(steer,-1,1);
			currentSteerAngle*= steer;
			
			wheelFL.steerAngle = currentSteerAngle;
			wheelFR.steerAngle = currentSteerAngle;
			
    		// prevAngle changes only outside a ±0.1 tilt dead zone.
    		if(Input.acceleration.x>0.1f ||Input.acceleration.x<-0.1f)
			{
     			prevAngle = currentSteerAngle;
			}
		}
		else
		{
			
			// Editor branch. It relies on braked from HandBrake's Jump check and applies maxTorque
			// times the Vertical axis directly, without the ×30 factor. Steering uses the
			// Horizontal axis without inverting its sign.
			currentSpeed = 6 * wheelRL.radius * wheelRL.rpm * 60 / 1000;
			
			currentSpeed = Mathf.Round(currentSpeed);
		
			
			
			//simple forword and reverse
			if(currentSpeed < topSpeed  && currentSpeed > -maxReverseSpeed && !braked )
			{
				wheelRR.motorTorque = maxTorque * Input.GetAxis("Vertical") ;
				wheelRL.motorTorque = maxTorque * Input.GetAxis("Vertical") ;
			}
			else 
			{
				wheelRR.motorTorque = 0;
				wheelRL.motorTorque = 0;
			}
	
		
			//simple deaccelration
			if(!Input.GetButton("Vertical"))
			{
				wheelRR.brakeTorque = decellarationSpeed;
				wheelRL.brakeTorque = decellarationSpeed;
			}
			else
			{
				wheelRR.brakeTorque = 0;
				wheelRL.brakeTorque = 0;
			}
		
				
			float speedFactor = GetComponent<Rigidbody>().velocity.magnitude / lowestSteerAtSpeed;
		
		
			float currentSteerAngle = Mathf.Lerp( lowSpeedSteerAngel, highSpeedSteerAngel, speedFactor);
			currentSteerAngle*= Input.GetAxis("Horizontal");
		
		
			
			wheelFL.steerAngle = currentSteerAngle;
			wheelFR.steerAngle = currentSteerAngle;
			

			
		}
		
		
	}

	
	float prevAngle;

	/// <summary>
	/// Both brake lights follow braked.
	/// </summary>
	void BackLight()
	{
		if(braked)
	
		{
			backLightObjectLeft.SetActive(true);
			backLightObjectRight.SetActive(true);
		}
		else
		{
			backLightObjectLeft.SetActive(false);
			backLightObjectRight.SetActive(false);
		}
	}	
				
	
		
	
	/// <summary>
	/// Each wheel mesh is placed from a downward ray along its collider's up axis, of length radius
	/// plus suspension distance. On a hit the mesh centre sits one radius above the hit point; on a
	/// miss it hangs at full suspension travel. Example: radius 0.5 and suspension 0.3 give a 0.8
	/// ray, and a hit 0.6 below puts the mesh 0.1 below the collider.
	/// </summary>
	void WheelPosition()
	{
		
		RaycastHit hit1;
		Vector3 wheelPosition;
		
		
		float maxLength = wheelFL.radius+ wheelFL.suspensionDistance;
		
		if(Physics.Raycast(wheelFL.transform.position, -wheelFL.transform.up,out hit1, maxLength ))
		{
			wheelPosition = hit1.point + wheelFL.transform.up*wheelFL.radius;
		}
		else
		{
		
			wheelPosition = wheelFL.transform.position - wheelFL.transform.up* wheelFL.suspensionDistance;
		}
		
	
		wheelFLTrans.position = wheelPosition;
		
		
		
		maxLength = wheelFR.radius+ wheelFR.suspensionDistance;
		
		if(Physics.Raycast(wheelFR.transform.position, -wheelFR.transform.up,out hit1, maxLength ))
		{
			wheelPosition = hit1.point + wheelFR.transform.up*wheelFR.radius;
		}
		else
		{
		
			wheelPosition = wheelFR.transform.position - wheelFR.transform.up* wheelFR.suspensionDistance;
		}
		
	
		wheelFRTrans.position = wheelPosition;
		
	
		
			
		maxLength = wheelRL.radius+ wheelRL.suspensionDistance;
		
		if(Physics.Raycast(wheelRL.transform.position, -wheelRL.transform.up,out hit1, maxLength ))
		{
			wheelPosition = hit1.point + wheelRL.transform.up*wheelRL.radius;
		}
		else
		{
		
			wheelPosition = wheelRL.transform.position - wheelRL.transform.up* wheelRL.suspensionDistance;
		}
		
	
		wheelRLTrans.position = wheelPosition;
		
		
		maxLength = wheelRR.radius+ wheelRR.suspensionDistance;
		
		if(Physics.Raycast(wheelRR.transform.position, -wheelRR.transform.up,out hit1, maxLength ))
		{
			wheelPosition = hit1.point + wheelRR.transform.up*wheelRR.radius;
		}
		else
		{
		
			wheelPosition = wheelRR.transform.position - wheelRR.transform.up* wheelRR.suspensionDistance;
		}
		
	
		wheelRRTrans.position = wheelPosition;
		
		
	}
		

	

	/// <summary>
	/// Steer and tilt both take braking from multitouch.deAccelG; only editor mode uses the Jump
	/// button.
	/// </summary>
	void HandBrake()
	{

		
		if(mode==ControlMode.steer)
		{
			braked = multitouch.deAccelG;
		}
		else if(mode == ControlMode.editor)
		{
			if(Input.GetButton("Jump"))
				braked  =true;
			else
				braked = false;
		}
		else
		{
			braked  = multitouch.deAccelG;
			
		}
		
		if(braked)
		{
			// The brake sound starts only while moving, when busSound does not hold the brake
			// clip, and once per press.
			if(gamestatics.isSoundOn && !isLevelCompleted && !isLevelFail&& !isPaused && currentSpeed!=0  && busSound.clip.name!=busbrakeSound.name && playOnce)
			{
				MyPlayOneShot();
				playOnce=false;
			}
			
			if(currentSpeed>0){
				float torFact =10;
				
				// Forward braking damps the velocity toward zero by deltaTime times torFact each
				// frame. torFact is 8 above half of topSpeed (75 by default) and 2 below it; at 60
				// fps a factor of 8 removes about 13% per frame. The front wheels brake and the
				// rear wheels switch to slip stiffness.
				if(currentSpeed>(topSpeed/2)){
					torFact=8;
				}
				else
					torFact=2;
				
				GetComponent<Rigidbody>().velocity =Vector3.Lerp(GetComponent<Rigidbody>().velocity, Vector3.zero, Time.deltaTime * torFact);
				
				wheelFR.brakeTorque = maxBrakeTorque;
				wheelFL.brakeTorque =  maxBrakeTorque;
				wheelRR.motorTorque=0;
				wheelRL.motorTorque=0;
				
				
				
				SetRearSlip(slipForwardFriction,slipSidewayFriction);
				
			}
			else if(currentSpeed<0)
			{
				// Reverse braking damps more gently: torFact is 2 beyond half of maxReverseSpeed
				// and 1 below it. The rear wheels brake with stiffness 1.
				float torFact =2;
				
				if(-currentSpeed>(maxReverseSpeed/2)){
					torFact=2;
				}
				else
					torFact=1;
				
				GetComponent<Rigidbody>().velocity =Vector3.Lerp(GetComponent<Rigidbody>().velocity, Vector3.zero, Time.deltaTime * torFact);
				
				wheelRR.brakeTorque = maxBrakeTorque;
				wheelRL.brakeTorque =  maxBrakeTorque;
				
				wheelRR.motorTorque=0;
				wheelRL.motorTorque=0;
				
				SetRearSlip(1,1);
			}
			else
			{
				SetRearSlip(1,1);
			}
		}	
		else
		{
			wheelFR.brakeTorque=0;
			wheelFL.brakeTorque=0;
			// Only the front brake torque is cleared here. Rear brake torque is left to Control.
			SetRearSlip(myForwardFriction,mySidewayFriction);
			playOnce=true;
			if(busbrakeSoundSrc!=null && busbrakeSoundSrc.isPlaying){
				busbrakeSoundSrc.Stop();
			}
  			clipEnd= 0;
		} 
	}

	float clipEnd=0;
	/// <summary>
	/// Skips the clip until the previous one has finished. A 1.5 s clip started at time 10 cannot
	/// replay before 11.5.
	/// </summary>
	void MyPlayOneShot()
	{
		
			if(Time.time > clipEnd)
			{

				busbrakeSoundSrc.PlayOneShot(busbrakeSound);
				clipEnd = Time.time + busbrakeSound.length;
			}

	}
	
	
	/// <summary>
	/// Resets the front wheels to the baseline stiffness every Update.
	/// </summary>
	void ReverseSlip()
	{
		SetFrontSlip(myForwardFriction,mySidewayFriction);
	}
	
	
	/// <summary>
	/// WheelFrictionCurve is a struct, so each curve is copied, edited and assigned back; the
	/// assignment is what changes the wheel.
	/// </summary>
	void SetRearSlip(float currentForwardFriction,float currentSidewayFriction)
	{
	
		WheelFrictionCurve rrForward = wheelRR.forwardFriction ;
	
		rrForward.stiffness = currentForwardFriction;
		
	
		WheelFrictionCurve rlForward = wheelRL.forwardFriction ;
	
		rlForward.stiffness = currentForwardFriction;
		
		WheelFrictionCurve rrSideways = wheelRR.sidewaysFriction ;
	
		rrSideways.stiffness = currentSidewayFriction;
		
		WheelFrictionCurve rlSideways = wheelRL.sidewaysFriction ;
	
		rlSideways.stiffness = currentSidewayFriction;
		
		wheelRR.forwardFriction = rrForward;
		wheelRL.forwardFriction = rlForward;
		
		
		wheelRR.sidewaysFriction = rrSideways;
		wheelRL.sidewaysFriction = rlSideways;
		
		
	}
	
	
	/// <summary>
	/// Same copy-edit-assign pattern as SetRearSlip, for the front pair.
	/// </summary>
	void SetFrontSlip(float currentForwardFriction,float currentSidewayFriction)
		{
			WheelFrictionCurve frForward = wheelFR.forwardFriction ;
			
			frForward.stiffness = currentForwardFriction;
		
		
			WheelFrictionCurve flForward = wheelFL.forwardFriction ;
		
			flForward.stiffness = currentForwardFriction;
			
			WheelFrictionCurve frSideways = wheelFR.sidewaysFriction ;
		
			frSideways.stiffness = currentSidewayFriction;
			
			WheelFrictionCurve flSideways = wheelFL.sidewaysFriction ;
		
			flSideways.stiffness = currentSidewayFriction;
			
			wheelFR.forwardFriction = frForward;
			wheelFL.forwardFriction = flForward;
			
			
			wheelFR.sidewaysFriction = frSideways;
			wheelFL.sidewaysFriction = flSideways;
	
		}
		
		
	/// <summary>
	/// Finds the first gearRatio entry above currentSpeed and measures speed within that band. With
	/// thresholds 20, 40, 60, 80 and speed 30, the band is 20..40 and speedFactor2 is 1.5.
	/// </summary>
	void EngineSound()
	{
				
			
	       	
	       	int  i = 0;
	        for (; i < gearRatio.Length; i++)
	            if (gearRatio[i] > currentSpeed) break;
	
	        float gearMinSpeed=0;
	        float gearMaxSpeed=0;
			
			if(i==0)
			{
				gearMinSpeed =0;
			}
			else
			{
				gearMinSpeed = gearRatio[i-1];
			}
			
			gearMaxSpeed = gearRatio[i];
		
	        float speedFactor2 = (currentSpeed - gearMinSpeed) / (gearMaxSpeed - gearMinSpeed) + 1;
		
		
		}
	
	

	void OnGUI()
	{
		// Elapsed time is measured from gamestatics.levelStartTime. 125 s shows "Time : 0 : 02 :
		// 05", and the limit is compared in minutes.
		if(!isIntro && !isLevelFail && !isLevelCompleted&& !gamestatics.isLoading&& !isPaused )
		{
			float time= Mathf.Abs((Time.time-gamestatics.levelStartTime)/60);

			float maxTime =gamestatics.getLevelTime(gamestatics.currentLoadedLevel-1);
			int minStay =(int)((Time.time-gamestatics.levelStartTime)/60);
			int secstay =(int)((Time.time-gamestatics.levelStartTime)%60);
			
			_timer.text = "Time : 0 : "+minStay.ToString("00")+" : "+secstay.ToString("00");
			if(maxTime>time)
			{
				GUI.color =Color.green;
			}
			else
			{
				// Setting isLevelFail closes this branch, so LevelTimeUp is called once per
				// failure.
				isLevelFail=true;
				islevelTimeUp=true;
				LevelFailBus.instance.LevelTimeUp();
			}
		}
				
	}
	DeviceOrientation prevOrient;
	
	/// <summary>
	/// Plays the music while music is on and play is running, and stops it otherwise.
	/// </summary>
	void checkBgSound()
	{
		if(gamestatics.isMusicOn && !isLevelFail && !isLevelCompleted && !isPaused)
		{
			if(!bgmusic.GetComponentInChildren<AudioSource>().isPlaying)
			{
				bgmusic.GetComponent<AudioSource>().Play();
			}
		}
		else
		{
			
				bgmusic.GetComponent<AudioSource>().Stop();
			
		}
	}
	/// <summary>
	/// Static, so the mode chosen in Start is shared by every instance and by other scripts.
	/// </summary>
	public static ControlMode mode;
	float steer ;
	float tempVer;
	float tempHor;
	bool isbrake;

	/// <summary>
	/// In touch and tilt modes this is multiplied by 30. topSpeed and maxReverseSpeed bound
	/// currentSpeed, and decellarationSpeed is a brake torque.
	/// </summary>
	public float  maxTorque = 50;
	public float topSpeed = 150;

	
	public float maxReverseSpeed = 50;


	public float decellarationSpeed = 30;

	/// <summary>
	/// The velocity magnitude at which the steering limit reaches highSpeedSteerAngel.
	/// </summary>
	public float lowestSteerAtSpeed = 50; 
	public float lowSpeedSteerAngel = 10;
	public float highSpeedSteerAngel = 1;
	
	public float maxBrakeTorque= 100;

	float steeringangle;
	
	float timeStopAccel=1;
	
	
			
	Light light;

	int [] gearRatio = new int[4];
	
	
	public static int currentLoadedLevel;
	Texture2D  glowTexture;
	/// <summary>
	/// Static, and set in Start from the object named TimerText.
	/// </summary>
	public static Text _timer;

	
	int previoustate;

	float levelTime;

	

	bool isOnOnce=false;

	int tem=0;
	bool once=true;
}
