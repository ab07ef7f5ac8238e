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

	// flightcamera sends this on the back key. exitcon's show stops time when it opens the pause;
	// the driving controls are hidden with it, and its resume shows them again.
	void showPauseScreen () {
		SendMessage("show");
		if(Time.timeScale == 0 && multitouch.controls != null)
			multitouch.controls.SetActive(false);
	}
}
