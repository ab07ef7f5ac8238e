using UnityEngine;

public class rotateaeroplane : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Ten degrees per second about Y, whatever the frame rate.
		transform.Rotate(0,10*Time.deltaTime,0);
	}
}
