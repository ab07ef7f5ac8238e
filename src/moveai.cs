using UnityEngine;

public class moveai : MonoBehaviour {

	public GameObject ai1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Only an object tagged "Player" entering the trigger starts ai1's movement; ai1 must have an
	/// aimovement in itself or a child.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.tag=="Player"){
			print ("starting ai movement");
			ai1.GetComponentInChildren<aimovement>().activateMovement();
		}
	}
}
