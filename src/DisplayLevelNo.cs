/*
 * Exposes its Text and display object through a static instance set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayLevelNo : MonoBehaviour
{

public Text Lvlno;
public GameObject displayText;

public static DisplayLevelNo instance;

	// Use this for initialization
	void Start ()
    {
                instance = this;
	}
	
	
		
}
