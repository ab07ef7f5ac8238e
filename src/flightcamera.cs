/*
 * Spawns the player's selected bus at the scene's SpawnPoint and moves the camera around it
 * according to BusMovement.camViewValue. Start instantiates the Resources prefab named by the
 * "selectedbus" preference, falling back to BUS1_N, then caches the bus transform and the dashcam
 * anchors. FixedUpdate picks a chase, front, dashcam or spectator setup and calls Cam, which
 * places the camera behind the bus with damped yaw and height, sometimes blended further by
 * SmoothLookAt. Update repeats the dashcam placement every frame, and on Android the Home, Escape
 * and Menu keys send showPauseScreen to InGameBtns.
 */
using UnityEngine;

public class flightcamera : MonoBehaviour
{

    #region Public Variables
    public Transform Player1;
    public Vector3 relCameraPos;
    public Vector3 camview1;
    public float distance;
    public float height;
    /// <summary>
    /// Both damping factors are multiplied by Time.deltaTime to give the Lerp fraction in Cam, so
    /// larger values make the camera catch up faster.
    /// </summary>
    public float rotationDamping;
    public float heightDamping;
    public float DefaultFOV;
    public static int totalLoadCount;
    public string[] loads;
    public static flightcamera Instance = null;
    #endregion
    #region Other Variables
    private float zoomRatio;
    private Texture2D _steerWheel;
    private GameObject truck;
    public static string selectedtruck;
    private GameObject playerpos;
    public static float initTime;
    private int totalTime;
    private string timstring;
    private Vector3 newPos;
    private Vector3 rotationVector;
    private GameObject Timeup;
    private bool timeupbool;
    private Transform targetToLook;
    private float relCameraPosMag;
    /// <summary>
    /// This is the rate for SmoothLookAt: with 1.5 and a 0.02 s step, the rotation moves 3% of the
    /// remaining way on each call.
    /// </summary>
    public float smooth1 = 1.5f;
    public float lookValue = 50f;
    private float targetHeightRatio = 0.5f;
    private bool policeman;
    private GameObject dest;
    public Texture glowTexture;
    private GameObject cubeCamera;
    private GameObject frontCamPos;
    private GameObject frontCamLookPos;
    private bool gamestarted = true;
    /// <summary>
    /// A one-shot flag for view 1. When it is set, the next FixedUpdate uses the -10.1 yaw offset
    /// and assigns the steering texture, then clears the flag.
    /// </summary>
    public static bool switchCam;
    /// <summary>
    /// The yaw offset in degrees that Cam subtracts from the bus heading. A value of 180 places the
    /// camera in front of the bus, looking back.
    /// </summary>
    private float angle;

    #endregion



    //time variables....
    public static float startTime, restSeconds;
    public static int roundedRestSeconds;
    private int displaySeconds, displayMinutes, countDownSeconds;
    private string text;


    void Awake()
    {
        _steerWheel = Resources.Load("steering") as Texture2D;
    }

    // Use this for initialization
    void Start()
    {

        //change the player pos here
        playerpos = GameObject.Find("SpawnPoint");

        switchCam = false;

        if (playerpos != null)
        { }
        else
            Debug.LogError("not found spawnpoint");

        playerpos.transform.position = new Vector3(playerpos.transform.position.x  , playerpos.transform.position.y, playerpos.transform.position.z);

        // An empty or missing preference falls back to BUS1_N, which must exist as a prefab under
        // a Resources folder for Resources.Load to find it.
        string busName = PlayerPrefs.GetString("selectedbus");
        if (string.IsNullOrEmpty(busName))
        {
            print("selected BUS1");
            busName = "BUS1_N";
        }

        truck = Instantiate(Resources.Load(busName)) as GameObject;
        // The instance is renamed to the key so the GameObject.Find(busName) below finds it rather
        // than a "(Clone)" name.
        truck.name = busName;
        // The bus takes the spawn pose and the camera copies its rotation, so the first Cam calls
        // blend from the bus heading rather than from an unrelated yaw.
        truck.transform.position = playerpos.transform.position;
        truck.transform.rotation = playerpos.transform.rotation;
        transform.rotation = playerpos.transform.rotation;
        if (truck == null)
            Debug.Log("selected truck nf");
		
        cubeCamera = GameObject.Find("CubeCamera");
		dest = GameObject.Find("levelend");
        // Player1 is looked up by name, so it may match another object already called busName.
        Player1 = GameObject.Find(busName).transform;

        //positions for dashcam
        frontCamPos = GameObject.Find("CamPos");
        frontCamLookPos = GameObject.Find("Driverposition");
    }

    void FixedUpdate()
    {
        // In each view, distance and height are assigned after Cam runs, so they take effect from
        // the next physics step. The first step after a view change still uses the previous view's
        // values.
        if (BusMovement.camViewValue == 0) //back camera view(our default view)
        {
            PlayerPrefs.SetInt("driverView", 0);
            angle = 0.1f;
            Cam();
            SmoothLookAt();
            GetComponent<Camera>().fieldOfView = 60f;
            distance = 22f;
            height = 16f;
            
        }

        else if (BusMovement.camViewValue == 1) //front view(zoomedout)
        {
            // With switchCam set, this branch runs once with a -10.1 offset, which gives a wanted
            // yaw of the bus heading plus 10.1, and heights of 14, 16 or 20. Later steps take the
            // else branch with offset 0 and field of view 50.
            if (switchCam)
            {
                Camera.main.GetComponent<steerworking>().wheelTexture = _steerWheel;
                switchCam = false;
                angle = -10.1f;
                Cam();
                SmoothLookAt();
				GetComponent<Camera>().fieldOfView = 60f;
				distance = 16f;
                if (BridgeCam.isBridgeCam == true)
                {
                    height = 14f;
                    Debug.Log("cam hei 5.0f");
                }
                else if (BridgeCam.isLonBridgeCam == true)
                {
                    height = 16f;
                }
                else
                {
                    height = 20f;
                }
            }
            else
            {
                angle = 0f;
                Cam();
                SmoothLookAt();
                GetComponent<Camera>().fieldOfView = 50f;
                distance = 16f;
                if (BridgeCam.isBridgeCam == true)
                {
                    height = 14f;
                    Debug.Log("cam hei 5.0f");
                }
                else if (BridgeCam.isLonBridgeCam == true)
                {
                    height = 16f;
                }
                else
                {
                    height = 19f;
                }

                PlayerPrefs.SetInt("driverView", 0);
            }
        }
        else if (BusMovement.camViewValue == 2) //dashcam
        {
            angle = 0f;
            transform.position = frontCamPos.transform.position;
            switchCam = false;
            PlayerPrefs.SetInt("driverView", 1);
            GetComponent<Camera>().fieldOfView = 60f;
            transform.LookAt(frontCamLookPos.transform.position);
            Camera.main.GetComponent<steerworking>().wheelTexture = Resources.Load("steering") as Texture2D;
        }
        else if (BusMovement.camViewValue == 3) //spectator view   
        {
            // LerpAngle moves angle toward 180 by 0.7 × deltaTime of the remaining gap, so the
            // camera swings from behind the bus round to its front. With a 0.02 s step, the first
            // move from 0 is about 2.5 degrees.
            angle = Mathf.LerpAngle(angle, 180, Time.deltaTime * 0.7f);
            Cam();
            GetComponent<Camera>().fieldOfView = 60f;
            distance = 22f;
            height = 16f;
            multitouch.controls.SetActive(false);
        }        
    }

    private void SmoothLookAt() //look behind camera...
    {
        if (Player1 != null)
        {
            // The target is shifted 5 units along world z, not along the bus's own forward, and
            // the bus's forward is passed as the up vector.
            Vector3 relPlayerPosition = new Vector3(Player1.position.x, Player1.position.y, Player1.position.z + 5);
            Vector3 lookDirection = relPlayerPosition - transform.position;
            Quaternion rot = Quaternion.LookRotation(lookDirection, Player1.transform.forward);
            // Cam has just aimed the camera at Driverposition, so this Lerp starts from that
            // rotation and only moves it part of the way toward rot.
            transform.rotation = Quaternion.Lerp(transform.rotation, rot, smooth1 * Time.deltaTime);
        }
    }

    private void Cam()
    {
        if (!Player1)
            return;

        // Example: the bus is at the origin with yaw 90, angle is 0 and distance is 16. Once the
        // camera yaw has converged to 90, the camera sits at x = -16, z = 1, with its height
        // damped toward bus y + height and then lowered by 0.4.
        float wantedRotationAngle = Player1.eulerAngles.y - angle;
        float wantedHeight = Player1.position.y + height;

        // The blend starts from the camera's own current yaw, which was left by the LookAt below
        // and any SmoothLookAt, so the damping follows the rendered orientation.
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);

        transform.position = Player1.position;
        transform.position -= currentRotation * Vector3.forward * distance;
        transform.position = new Vector3(transform.position.x, currentHeight - 0.4f, transform.position.z + 1f);
        transform.LookAt(frontCamLookPos.transform.position);
    }


    // Update is called once per frame
    void Update()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
            {
                GameObject.Find("InGameBtns").SendMessage("showPauseScreen");
            }
        }

        if (BusMovement.camViewValue == 2) //front cam
        {

            // This repeats FixedUpdate's dashcam pose on every rendered frame, so the camera stays
            // on CamPos between physics steps.
            angle = 0f;
            transform.position = frontCamPos.transform.position;
            switchCam = false;
            GetComponent<Camera>().fieldOfView = 60f;
            transform.LookAt(frontCamLookPos.transform.position);
        }
    }

}
