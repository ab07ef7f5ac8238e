/*
 * Moves an orthographic camera from touches: one finger pans, two fingers pan, rotate and zoom
 * together. Last frame's positions live in oldTouchPositions, reseeded whenever the finger count
 * changes so a new gesture starts without a jump.
 */
using UnityEngine;
public class TouchCamera : MonoBehaviour {
	private Vector2 oldTouchVector;
	private float oldTouchDistance;
	/// <summary>
	/// Index 1 null with index 0 set means one-finger tracking; both set means two-finger tracking.
	/// </summary>
	private Vector2?[] oldTouchPositions = { 
		null,
		null 
	};
	// Update is called once per frame
	void Update(){
		if(Input.touchCount == 0){
			oldTouchPositions[0] = null;
			oldTouchPositions[1] = null;
		}
		else if(Input.touchCount == 1){
			if(oldTouchPositions[0] == null || oldTouchPositions[1] != null){
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = null;
			}
			else{
				Vector2 newTouchPosition = Input.GetTouch(0).position;
				// Pixels become world units: orthographicSize 5 on a 1000-pixel-high view gives
				// 0.01 units per pixel.
				transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] - newTouchPosition)) * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight*2f);
				oldTouchPositions[0] = newTouchPosition;
			}
		}
		else{
			if(oldTouchPositions[1] == null){
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = Input.GetTouch(1).position;
				oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
				oldTouchDistance = oldTouchVector.magnitude;
			}
			else{
				Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth,GetComponent<Camera>().pixelHeight);
				
				Vector2[] newTouchPositions = {
					Input.GetTouch(0).position,
					Input.GetTouch(1).position
				};
				Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
				float newTouchDistance = newTouchVector.magnitude;
				
				// Shift by the old finger midpoint's offset from screen centre, rotate and zoom,
				// then shift back by the new midpoint, so the spot under the fingers follows them.
				transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] + oldTouchPositions[1] - screen)) * GetComponent<Camera>().orthographicSize / screen.y);
				// Cross product over both lengths is the sine of the turn between old and new
				// finger vectors, clamped before Asin, then turned into degrees.
				transform.localRotation *= Quaternion.Euler(new Vector3(0,0,Mathf.Asin(Mathf.Clamp((oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance, -1f, 1f)) / Mathf.Deg2Rad));
				// Spreading fingers from 100 to 200 pixels halves orthographicSize, zooming in.
				GetComponent<Camera>().orthographicSize *= oldTouchDistance / newTouchDistance;
				transform.position -= transform.TransformDirection((Vector3)((newTouchPositions[0] + newTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));
				
				oldTouchPositions[0] = newTouchPositions[0];
				oldTouchPositions[1] = newTouchPositions[1];
				oldTouchVector = newTouchVector;
				oldTouchDistance = newTouchDistance;
			}
		}
	}
}
