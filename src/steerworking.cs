using UnityEngine;

/// <summary>
/// On-screen steering wheel, on the main camera. wheelAngle is how far it is turned in degrees,
/// counterclockwise positive. A touch or the held mouse dragged on the wheel turns it by the change
/// of the pointer's angle around its centre; let go, it returns to 0.
/// </summary>
public class steerworking : MonoBehaviour {

	public Texture2D wheelTexture;
	public static float wheelAngle;
	// Set by levelfail so the next run starts with the wheel straight.
	public static bool isJustStarted;

	bool isHeld;
	float prevPointerAngle;

	// Screen pixels, measured from the bottom left as Input reports them.
	Rect wheelRect() {
		float size = Screen.width / 4.35f;
		return new Rect(Screen.width / 25f, Screen.height / 14f, size, size);
	}

	// The game hides its driving controls (intro, pause, complete and fail screens) by
	// deactivating multitouch.controls; the wheel goes with them.
	static bool controlsShown() {
		return multitouch.controls != null && multitouch.controls.activeInHierarchy;
	}

	void Update () {
		if(isJustStarted) {
			wheelAngle = 0;
			isHeld = false;
			isJustStarted = false;
		}
		Rect rect = wheelRect();
		bool found = false;
		Vector2 pointer = Vector2.zero;
		for(int i = 0; i < Input.touchCount && !found; i++) {
			if(Input.GetTouch(i).phase != TouchPhase.Ended && rect.Contains(Input.GetTouch(i).position)) {
				pointer = Input.GetTouch(i).position;
				found = true;
			}
		}
		if(!found && Input.GetMouseButton(0) && rect.Contains(Input.mousePosition)) {
			pointer = Input.mousePosition;
			found = true;
		}
		if(!found || !controlsShown()) {
			isHeld = false;
			wheelAngle = 0;
			return;
		}
		float pointerAngle = Mathf.Atan2(pointer.y - (rect.y + rect.height / 2), pointer.x - (rect.x + rect.width / 2)) * Mathf.Rad2Deg;
		if(isHeld) {
			// The change is taken the short way round, so crossing ±180 does not jump a full turn.
			float change = pointerAngle - prevPointerAngle;
			if(change > 180) change -= 360;
			if(change < -180) change += 360;
			wheelAngle += change;
		}
		prevPointerAngle = pointerAngle;
		isHeld = true;
	}

	void OnGUI () {
		if(wheelTexture != null && controlsShown()) {
			Rect rect = wheelRect();
			// GUI measures from the top left.
			GUI.DrawTexture(new Rect(rect.x, Screen.height - rect.y - rect.height, rect.width, rect.height), wheelTexture);
		}
	}
}
