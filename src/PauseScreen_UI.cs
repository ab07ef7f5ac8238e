using UnityEngine;

/// <summary>
/// The uGUI HUD on "GameBtns": its buttons are its children. GameBtns itself stays active, so
/// GameObject.Find keeps finding it.
/// </summary>
public class PauseScreen_UI : MonoBehaviour {

	// Assigned in Awake, so it is set before any Start reads it.
	public static PauseScreen_UI Instance;

	void Awake () {
		Instance = this;
	}

	public void enabletheHUD () {
		showHUD(true);
	}

	public void disabletheHUD () {
		showHUD(false);
	}

	public void HUDdisable () {
		disabletheHUD();
	}

	void showHUD (bool show) {
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(show);
		}
	}
}
