using UnityEngine;

/// <summary>
/// The in-game buttons object "InGameBtns". It holds the health bar that BusCollide narrows and
/// opens the pause, which exitcon on the same object shows.
/// </summary>
public class PauseScreen : MonoBehaviour {

	// Null in scenes without a bar named "healthbar".
	public static GameObject healthBarObj;

	void Start () {
		healthBarObj = GameObject.Find("healthbar");
	}

	// flightcamera sends this on the back key.
	void showPauseScreen () {
		SendMessage("show");
	}
}
