/*
 * Trigger that raises a shared static camera flag while the object named bus_boby is inside and
 * clears it on exit; the trigger named lonbridgetrigger drives isLonBridgeCam, any other drives
 * isBridgeCam.
 */
using UnityEngine;

public class BridgeCam : MonoBehaviour {
	public static bool isBridgeCam=false;
	public static bool isLonBridgeCam;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerStay(Collider other)
	{

		if (other.gameObject.name == "bus_boby") {
			if(string.Compare("lonbridgetrigger",gameObject.name)==0){
				isLonBridgeCam=true;
				Debug.Log (gameObject.name);
			}
			else{
				isBridgeCam =true;
			}
		
			
		}

	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "bus_boby") {
			
			Debug.Log (gameObject.name);
			if(gameObject.name=="lonbridgetrigger"){
				isLonBridgeCam=false;
			}
			else{
				isBridgeCam=false;
			}
			
		} 
	}
}
