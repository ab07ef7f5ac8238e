using UnityEngine;

/// <summary>
/// AI traffic. Once activated it drives forward along its own heading at speed units a second,
/// until it is deactivated.
/// </summary>
public class aimovement : MonoBehaviour {

	public float speed = 10;
	bool isMoving;

	public void activateMovement () {
		isMoving = true;
	}

	// BusMovement.stopMovement sends this to every object tagged "AI".
	public void deactivateMovement () {
		isMoving = false;
	}

	void Update () {
		if(isMoving) {
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
}
