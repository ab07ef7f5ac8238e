/*
 * Third-person camera that, in LateUpdate after the frame's movement, places itself distance units
 * from the Player-tagged object and looks at it. With CanRotate it eases toward the player's yaw
 * plus 90 degrees; otherwise it keeps a fixed world-space offset. Height always eases toward the
 * player's height plus height.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public Transform PlayerObj;
	public bool CanRotate=false;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	private Vector3 velocity = Vector3.zero;
	
	// Use this for initialization
	void Start () {
		
		if(PlayerObj == null)
		{
			// Falls back to the object tagged Player when none is assigned in the Inspector.
			PlayerObj = GameObject.FindGameObjectWithTag("Player").transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void RotationFollow(){
		
		if(!PlayerObj)
		{
			PlayerObj = GameObject.FindGameObjectWithTag("Player").transform;
		}
		
		
		
		float wantedRotationAngle = PlayerObj.eulerAngles.y + 90;
		
		float wantedHeight = PlayerObj.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// With rotationDamping 3 and a 0.02 s frame, the angle covers 6% of the remaining gap;
		// LerpAngle takes the shorter way round.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0f, currentRotationAngle, 0f);
		
		transform.position = PlayerObj.position;
		// Steps back distance units opposite the eased facing; the eased height then replaces y.
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (PlayerObj);
	}
	void PositionFollow(){
		
		if(!PlayerObj)
		{
			PlayerObj = GameObject.FindGameObjectWithTag("Player").transform;
		}
		
		
		
		float wantedRotationAngle = PlayerObj.eulerAngles.y + 90;
		
		float wantedHeight = PlayerObj.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Fixed yaw of 90 makes the offset world -X: with distance 10 the camera sits 10 units on
		// the player's -X side.
		Quaternion currentRotation = Quaternion.Euler (0, 90, 0);
		
		transform.position = PlayerObj.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (PlayerObj);
	}
	void LateUpdate(){
		if (CanRotate) {
			RotationFollow ();
		} else {
			PositionFollow();
		}
	}
	
}
