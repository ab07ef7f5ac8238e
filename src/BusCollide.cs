/*
 * Applies collision damage to the shared BusMovement.health, fails the level once health drops
 * below 1, and shrinks the pause screen's health bar to match. OnCollisionEnter and
 * OnCollisionStay run the same damage rules, so damage repeats every physics step while contact
 * lasts. The first failing hit sets BusMovement.isLevelFail, hides multitouch.controls, tells the
 * Player-tagged object to stop moving and starts a coroutine that enables the levelfail component
 * one second later. After any hit, Update redraws the bar each frame from the current health.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class BusCollide:MonoBehaviour
{
	GameObject lvlfail;
	bool justOnce;
	bool isColliding; 
		
	float  healthbarwidth;
	/// <summary>
	/// Set by any collision and never cleared here; until it is set, Update leaves the health bar
	/// untouched.
	/// </summary>
	bool collidedOnce;
	/// <summary>
	/// Lets checkHealthRep read the bar's full width once, on its first call, before any shrinking.
	/// </summary>
	bool getHealthBarwidthOnce;
	
  // Use this for initialization
	void Start()
	{
		 // Looked up by name once; waittoshowlvlfail dereferences it later, so a scene without an
		 // object named levelfail throws there.
		 lvlfail=GameObject.Find("levelfail");
		  justOnce=false;
		getHealthBarwidthOnce=true;
	}
	void Update()
	{
		if (collidedOnce) {
						checkHealthRep ();	
		}
		
		
	}
	
	void OnCollisionEnter (Collision collide)
	{
		if (collide.gameObject.tag=="Obstacle" || collide.gameObject.tag=="AI") {
				BusMovement.health-=BusMovement.damageOnCollision;
				collidedOnce=true;
			
				// Failure fires only when not paused, not already failed and not completed;
				// setting isLevelFail first makes later hits skip this block.
				if (BusMovement.health<1 && BusMovement.isPaused == false && BusMovement.isLevelFail==false && BusMovement.isLevelCompleted == false) {
						BusMovement.isLevelFail=true;	
						ContactPoint contact = collide.contacts [0];
						Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
						Vector3 pos = contact.point;
						multitouch.controls.SetActive (false);
						Debug.Log ("caleed from bus collide");
						// Started by name, so the string must match the coroutine method's name.
						StartCoroutine ("waittoshowlvlfail");
						GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");
				}	
		}
		
		if (collide.gameObject.tag=="terraincol") {
						
						Debug.Log ("terraincol");
						Debug.Log (collide.gameObject.name);
						BusMovement.health -= BusMovement.damageOnCollision / 4;
						Debug.Log ("BusHealth:" + BusMovement.health);
						collidedOnce=true;
						
						if (BusMovement.health < 1 &&BusMovement.isPaused == false && BusMovement.isLevelFail==false && BusMovement.isLevelCompleted == false) {
								BusMovement.isLevelFail=true;
								ContactPoint contact = collide.contacts [0];
								Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
								Vector3 pos = contact.point;
								multitouch.controls.SetActive (false);
								Debug.Log ("caleed from bus collide");
								StartCoroutine ("waittoshowlvlfail");
								GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");
						}	
				} else {
						BusMovement.health -= BusMovement.damageOnCollision / 50;
						collidedOnce=true;
						if (BusMovement.health < 1 &&BusMovement.isPaused == false && BusMovement.isLevelFail==false && BusMovement.isLevelCompleted == false) {
								BusMovement.isLevelFail=true;
								ContactPoint contact = collide.contacts [0];
								Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
								Vector3 pos = contact.point;
								multitouch.controls.SetActive (false);
								Debug.Log ("caleed from bus collide");
								StartCoroutine ("waittoshowlvlfail");
								GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");
						}	
				}
		
	}
	/// <summary>
	/// Same rules as OnCollisionEnter, applied on every physics step the contact persists, so
	/// resting against an obstacle drains health steadily.
	/// </summary>
	void OnCollisionStay (Collision collide)
	{
			
		if (collide.gameObject.tag=="Obstacle" || collide.gameObject.tag=="AI") {
				BusMovement.health-=BusMovement.damageOnCollision;
				collidedOnce=true;
				
				if (BusMovement.health<1 && BusMovement.isPaused == false && BusMovement.isLevelFail==false && BusMovement.isLevelCompleted == false) {
						BusMovement.isLevelFail=true;	
						ContactPoint contact = collide.contacts [0];
						Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
						Vector3 pos = contact.point;
						multitouch.controls.SetActive (false);
						Debug.Log ("caleed from bus collide");
						StartCoroutine ("waittoshowlvlfail");
						GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");
				}		
		}
		
		if (collide.gameObject.tag=="terraincol") {
						BusMovement.health -= BusMovement.damageOnCollision / 4;
						collidedOnce=true;
						if (BusMovement.health < 1 && BusMovement.isPaused == false &&BusMovement.isLevelFail==false && BusMovement.isLevelCompleted == false) {
								BusMovement.isLevelFail=true;
								ContactPoint contact = collide.contacts [0];
								Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
								Vector3 pos = contact.point;
								multitouch.controls.SetActive (false);
								Debug.Log ("caleed from bus collide");
								StartCoroutine ("waittoshowlvlfail");
								GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");
						}	
				} else {
						BusMovement.health -= BusMovement.damageOnCollision / 50;
						collidedOnce=true;
						if (BusMovement.health < 1 && BusMovement.isPaused == false &&BusMovement.isLevelFail==false&& BusMovement.isLevelCompleted == false) {
								BusMovement.isLevelFail=true;
								ContactPoint contact = collide.contacts [0];
								Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
								Vector3 pos = contact.point;
								multitouch.controls.SetActive (false);
								Debug.Log ("caleed from bus collide");
								StartCoroutine ("waittoshowlvlfail");
								GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");
						}	
				}
		
	}
	void OnCollisionExit (Collision collisionInfo)
	{
		print ("No longer in contact with " + collisionInfo.transform.name);
	}
	IEnumerator waittoshowlvlfail(){
		
		       
		yield return new WaitForSeconds(1);
		lvlfail.GetComponentInChildren<levelfail>().enabled=true;		
	}
	void checkHealthRep(){
		
		
		if(getHealthBarwidthOnce){
			healthbarwidth=PauseScreen.healthBarObj.GetComponent<GUITexture>().pixelInset.width;
			getHealthBarwidthOnce=false;
		}
		float  healthvalue =BusMovement.health;
		// Health is scaled against 105 as full: a 200-pixel bar at health 52.5 gives 100 pixels.
		float filledWidth =healthvalue*healthbarwidth/105;
		float emptyWidth=healthbarwidth-filledWidth;
		GUITexture healthBar=PauseScreen.healthBarObj.GetComponent<GUITexture>();
		// Works out equal to filledWidth, since emptyWidth is the full width minus filledWidth.
		float newWidth =healthbarwidth-emptyWidth;
		// At zero or negative health the bar is not resized, so it keeps its last positive width.
		if(newWidth>0){
			healthBar.pixelInset=new Rect(0,0,newWidth,healthBar.pixelInset.height);	
		}
		
		
	}
}
