using UnityEngine;

public class rotateaeroplane : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Ten degrees per second about Y, whatever the frame rate.
		float rotateval= 10*Time.deltaTime;
		
		transform.Rotate(0,rotateval,0);
	}
}
