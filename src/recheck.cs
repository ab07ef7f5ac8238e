/*
 * While any collider stays inside this trigger, each physics step sets levelend.isCollided to
 * true.
 */
using UnityEngine;

public class recheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) {
	}
	void OnTriggerStay(Collider other) {
		levelend.isCollided=true;
	}
	
	void OnTriggerExit(Collider other) {
	}
}
