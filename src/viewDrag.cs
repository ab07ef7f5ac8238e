/*
 * Each frame turns the object's forward toward target by at most speed times deltaTime radians,
 * drawing the new direction as a red debug line.
 */
using UnityEngine;

public class viewDrag : MonoBehaviour {
	private Vector2 worldStartPoint;
	private Vector2 GetWorldPoint(Vector2 screenpoint){
		RaycastHit hit;
		// If the ray hits nothing, hit keeps its default value, so the returned point is zero.
		Physics.Raycast (Camera.main.ScreenPointToRay (screenpoint), out hit);
		return hit.point;
	}
	
	public Transform target;
	public float speed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 targetDir = target.position - transform.position;
		float step = speed * Time.deltaTime;
		
		Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0f);
		Debug.DrawLine(transform.position, transform.position + newDir, Color.red); // draws the line
		transform.rotation = Quaternion.LookRotation(newDir);
	}
}
