/*
 * Detects when the bus is parked in the end zone: the front and back colliders must both stay
 * inside the trigger for a set count. It then marks the level complete and saves the score and
 * unlock progress once. After short delays it locks the controls and opens the completion panel.
 */
using UnityEngine;
using System.Collections;

public class levelend: MonoBehaviour {
	
	public static int currentlevel=1; 
	
	GameObject lvlComplete;
	
	// Use this for initialization
	void Start () {
		
		lvlComplete = GameObject.Find("LvlComplete");
		
		// These flags are static and outlive the scene, so each start clears them.
		once=true;	

		wheelfrontLCollided=false;
		wheelfrontRCollided=false;
		wheelbackLCollided=false;
		wheelbackRCollided=false;


	}

	
	void OnTriggerEnter(Collider other) {

	}
	public static bool isCollided;
	public static bool once, checkhere,parkedExactly,wheelfrontLCollided,wheelfrontRCollided,wheelbackLCollided,wheelbackRCollided;

	float timeStayed;
	float waitToCheckLevelTime=5;
	
	void OnTriggerStay(Collider other) {
		if (other.gameObject.name == "FrontCollider"){

			wheelfrontLCollided=true;
		}
		if (other.gameObject.name == "BackCollider"){
			
			wheelbackLCollided=true;
		}

		if (wheelfrontLCollided && wheelbackLCollided){

			// The timer grows once per trigger-stay call, not per second: 42 calls with both
			// colliders inside give 5.04, which reaches the 5 limit. Leaving the trigger with
			// either collider sets it back to 0.
			timeStayed+=0.12f;
			if(timeStayed>=waitToCheckLevelTime){
				lvlComplete.GetComponent<LevelCmptd>().enabled=true;
				ShowLevelComplete();
			}

		}
		
	}
	
	void OnTriggerExit(Collider other) {

		if (other.gameObject.name == "FrontCollider"){
			wheelfrontLCollided=false;
			wheelfrontRCollided=false;

			timeStayed=0;
		}
		if (other.gameObject.name == "BackCollider"){
			
			wheelbackLCollided=false;
			wheelbackRCollided=false;
			
			timeStayed=0;
		}

	}
	
	void Update() {
		
		isCollided = false;		
	}


	void ShowLevelComplete(){

		// This guard stops later stay calls from rerunning the completion after the level is
		// completed, paused or failed.
		if(!BusMovement.isPaused && !BusMovement.isLevelFail && !BusMovement.isLevelCompleted){

			BusMovement.isLevelCompleted = true;
			if (BusMovement.camViewValue != 3) {
				BusMovement.camViewValue=3;
			}

			print("called levelc omo");

			
			PlayerPrefs.SetInt("LvlCmptd",1);
			
			StartCoroutine("waitToLevelLoad");
			StartCoroutine("blockControls");
			

			
			// levelEndTime must be set before calculateScore, which reads it. The once flag stops
			// a second save within the same scene.
			if (once) {
				gamestatics.levelEndTime = Time.time - gamestatics.levelStartTime;
				gamestatics.calculateScore();
				gamestatics.unlockNextLevel();
				gamestatics.isLoading=true;

				once =false;
			}
		}
		
	}
	
	IEnumerator blockControls() {
		yield return new WaitForSeconds(0.5f);

			multitouch.controls.SetActive(false);
		
		if(BusMovement.camViewValue!=3)
		{
			BusMovement.camViewValue=3;
		}
		GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");

	}
	
	IEnumerator waitToLevelLoad(){
		yield return new WaitForSeconds(1);
		
		LevelCmptd._lvlCmptdAnim.SetTrigger("Open");
	}
	
}
