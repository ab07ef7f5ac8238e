/*
 * While the left button is held, casts a ray from the main camera through the cursor and, if the
 * ray hits a collider tagged "cube", records and logs the cursor position; releasing the button
 * clears drag.
 */
using UnityEngine;
using UnityEngine.UI;

public class mousePOs : MonoBehaviour {

	private	Vector3	startPos;
	private	Vector3	currentPos;
	private Vector2 mouseWorld;
	private bool	drag;

	private float distance;
	
	// Update is called once per frame
	void Update () {
	if(Input.GetMouseButton(0) ){
				RaycastHit	hit;
				Ray			ray		=	Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
					if(hit.collider.tag=="cube"){
						currentPos	=	Input.mousePosition;
						Debug.Log("curretpos"+currentPos);
					}
				}
		}
		
		
		if(Input.GetMouseButtonUp(0)){
			drag	=	false;
		}
		
	}

}
