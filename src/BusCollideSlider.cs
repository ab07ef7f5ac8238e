/*
 * Tracks damage to the player's bus on a UI slider and starts the level-fail sequence when it runs
 * low. Each collision with an object tagged Obstacle, AI or terraincol takes 0.1 off the slider.
 * When the value drops to the threshold while the game is not paused, failed or completed, the
 * static flags in BusMovement are set and the driving controls are hidden. Then, after a 0.2
 * second delay, fail music plays, the HUD is hidden, the fail animation opens and time is frozen.
 * Start caches the scene objects, but the slider itself is fetched in Update only once the
 * PlayerPrefs flag "slider" is raised.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BusCollideSlider : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it points at whichever instance started last and stays null until
    /// then.
    /// </summary>
    public static BusCollideSlider Instance;
    public Slider _healthSlider;
    public Animator _lvlFail_Anim;
    public bool _isLvlFailed;
    public Text busCrashed,timeUp;
    public bool _busCrashed;

    private GameObject lvlfailmusic, btnsound;
	// Use this for initialization
	void Start () 
    {
        Instance = this;
        lvlfailmusic = GameObject.Find("lvlfailsound");
        btnsound = GameObject.Find("ButtonSound");
        _lvlFail_Anim = GameObject.Find("LvlFail").GetComponent<Animator>();
        busCrashed = GameObject.Find("BusCrashed").GetComponent<Text>();
        timeUp = GameObject.Find("TimeUp").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // The flag works as a one-shot request: it is cleared at once, so the scene lookup runs a
	    // single time per request. Until then the slider is whatever the inspector assigned.
	    if(PlayerPrefs.GetInt("slider")==1)
		{
		    PlayerPrefs.SetInt("slider", 0);
			_healthSlider = GameObject.Find("Slider").GetComponent<Slider>();
		}
	}
    void OnCollisionEnter(Collision collide)
    {
        print("BusCollider On Collision Enter");

        if(collide.gameObject.tag=="Obstacle" || collide.gameObject.tag == "AI")
        {
            // Each new contact removes 0.1. For example, a value of 1.05 falls to 0.95, which
            // passes the fail test below.
            _healthSlider.value -= 0.1f;

            // Setting isLevelFail first makes this guard reject every later hit, so the fail
            // sequence and coroutine start only once.
            if(_healthSlider.value <= 1.0f && !BusMovement.isPaused && !BusMovement.isLevelFail && !BusMovement.isLevelCompleted)
            {
                BusMovement.isLevelFail = true;
                _busCrashed = true;
                multitouch.controls.SetActive(false);
                busCrashed.enabled = true;
                timeUp.enabled = false;
                DisplayLevelNo.instance.displayText.SetActive(false);
                // The coroutine is started by its name, so the string must match the method name
                // exactly.
                StartCoroutine("waittoshowlvlfail");
                GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");
            }
        }
		 if(collide.gameObject.tag=="terraincol")
        {
            _healthSlider.value -= 0.1f;

		  Debug.Log("terraincol");
            // This terrain branch uses a strict less-than test and leaves the crash and time-up
            // texts as they are.
            if(_healthSlider.value < 1.0f && !BusMovement.isPaused && !BusMovement.isLevelFail && !BusMovement.isLevelCompleted)
            {
                BusMovement.isLevelFail = true;
                multitouch.controls.SetActive(false);
                _busCrashed = true;
                DisplayLevelNo.instance.displayText.SetActive(false);
                StartCoroutine("waittoshowlvlfail");
                GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");
            }
        
        }
    }
    /// <summary>
    /// Fires on every physics step while contact lasts, so a bus resting against an obstacle loses
    /// 0.1 per step. This branch also records the failure in PlayerPrefs "LvlFail".
    /// </summary>
    void OnCollisionStay(Collision collide)
    {
        print("BusCollider On Collision Stay");

        if (collide.gameObject.tag == "Obstacle" || collide.gameObject.tag=="AI")
        {
          
         _healthSlider.value -= 0.1f;
            if (_healthSlider.value < 1.0f && !BusMovement.isPaused && !BusMovement.isLevelFail && !BusMovement.isLevelCompleted)
            {
                BusMovement.isLevelFail = true;
                multitouch.controls.SetActive(false);
                busCrashed.enabled = true;
                timeUp.enabled = false;
                _busCrashed = true;
                PlayerPrefs.SetInt("LvlFail", 1);
                StartCoroutine("waittoshowlvlfail");
                GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");

            }
        }
        }
    IEnumerator waittoshowlvlfail()
    {
        // Waits 0.2 s of scaled time. This works only because timeScale is set to zero after the
        // wait.
        yield return new WaitForSeconds(0.2f);
        playlvlmusic();
		PauseScreen_UI.Instance.disabletheHUD();
        _lvlFail_Anim.SetTrigger("Open");
        Time.timeScale = 0.0f;
        _healthSlider.gameObject.SetActive(false);
    }
    void OnCollisionExit(Collision collisionInfo) 
    {
        print("No longer in contact with " + collisionInfo.transform.name);
    }

    public void MoveGuiElement3(Vector2 position)
    {
       
    }


    /// <summary>
    /// Plays the fail sound when music is enabled and stops it otherwise.
    /// </summary>
    void playlvlmusic()
    {
        if (gamestatics.isMusicOn)
        {
            lvlfailmusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            lvlfailmusic.GetComponent<AudioSource>().Stop();
        }
    }
    void playbtnSound()
    {
        if (gamestatics.isSoundOn)
        {
            btnsound.GetComponent<AudioSource>().Play();
        }
        else
        {
            btnsound.GetComponent<AudioSource>().Stop();
        }
    }
}
