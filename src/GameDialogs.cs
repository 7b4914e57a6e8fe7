/*
 * Runs the in-level dialogs. Update raycasts each click from Cam and acts on the hit object's
 * name: refill, resume, restart, main menu, next level, exit, play or home. The Dia_ methods show
 * a panel, hide the player controls and set the pause flags, and the success, failure, game-over
 * and time-up dialogs all call ShowAdd. Pause state is spread over Time.timeScale,
 * TimeController.isGamePaused and bar.gamepaused, so each path has to set all three together.
 */
using UnityEngine;
using System.Collections;

public class GameDialogs : MonoBehaviour {
    /// <summary>
    /// It is static, so it outlives scene loads; Start sets it true and ShowAdd clears it after one
    /// interstitial.
    /// </summary>
    public static bool adscheckr = true;
	private int cash;
	 public GameObject success;  
	 public GameObject failed; 
	 public GameObject refill; 
	 public GameObject tank_ins; 
	 public GameObject timesup;
	 public GameObject gameover;
	 public GameObject paused;
	 public GameObject allBG;
	 public GameObject btn_Character; 
	 public GameObject btn_Punch;
	 public GameObject joystick;
	 public GameObject Player;
	 public GameObject MD;
	 public TextMesh timesuccess;
	 public TextMesh timefail;
	 public TextMesh tmcash;
	 public GameObject btn_Paused;
	public static bool ads;
	/// <summary>
	/// Btn_Restart sets this, but Update clears it every frame, so it stays true for at most one
	/// frame.
	/// </summary>
	public static bool restartcar;
	public GameObject jet;
	public GameObject joystickcontrols;
	 private int[] timeToCompleteLevels = new int[] { 0, 0, 0, 10, 160, 140, 120, 100, 120, 130, 145, 150, 165 };

	void Start(){
		refillChecker = false;
		Time.timeScale=1;
		// The path lookup replaces any value set in the inspector; ShowAdd only touches it when it
		// is not null.
		btn_Paused=GameObject.Find("controllers/pause");
        adscheckr = true;
		
	}

	public Camera Cam;

	public GameObject boxparent;
	
	RaycastHit hit;
	
	public static bool refillChecker;

	public GameObject loading;

    void Update()
    {
        restartcar = false;
        if(Input.GetMouseButtonDown(0))
        {
		   Ray ray = Cam.ScreenPointToRay (Input.mousePosition);
  
           if(Physics.Raycast( ray , out hit))
           {
      		   // Dia_refill(false) sets timeScale to 0, so the 1 on the next line has to come
      		   // after it.
      		   if(hit.collider.gameObject.name == "Button_refill" ){
					bar.gamepaused = false;
					Dia_refill(false);
				   Time.timeScale = 1;
                   refillChecker = true;
				   print ("refill");
				   
				   TimeController.isGamePaused=false;
				   
      		   }
      		   
      		   if(hit.collider.gameObject.name == "Button_resume" ){
				   // The TimeController on this same object is enabled again before the pause
				   // panel is hidden.
				   GetComponent<TimeController>().enabled=true;
				   Dia_Paused(false);
				   
				   // Dia_Paused has just set timeScale to 0, so these lines restore running time.
				   TimeController.isGamePaused=false;
				   Time.timeScale = 1;
      		   }
      		   
      		  if(hit.collider.gameObject.name == "Button_restart" ){
               // gunCanSelectable is cleared before every scene change made from these buttons.
               playerControll.gunCanSelectable = false;
      				Application.LoadLevel( Application.loadedLevel );
      		   }
      		   
      		   if(hit.collider.gameObject.name == "Button_main") {
               playerControll.gunCanSelectable = false;
		      Application.LoadLevel( 0 );
      		   }
      		   
      		   if(hit.collider.gameObject.name == "Button_next"){
                playerControll.gunCanSelectable = false;
      	      	// Next loads the following build index.
      	      	Application.LoadLevel ( Application.loadedLevel +1  );
      		   }
			   
			   if(hit.collider.gameObject.name == "Button_Exit")
			   {
				    Time.timeScale = 1;
					print ("ssssssssss");
				   
					  // WaitForSeconds runs on scaled time, so timeScale is set to 1 above;
					  // otherwise, while paused, the 0.5 s delay would never finish.
					  StartCoroutine("Delay");
					 
			   }
			   
			    // The play button hides MD, enables the Paused collider and the main camera's
			    // TimeController, and then shows the joystick, the punch button and the player.
			    if(hit.collider.gameObject.name == "play" ){
					MD.SetActive(false);
					GameObject.Find("Paused").GetComponent<BoxCollider>().enabled = true;
					GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
					
				   joystick.SetActive(true);
				  btn_Punch.SetActive(true);
				     Player.SetActive(true);
			   }
			   
			    if(hit.collider.gameObject.name == "home")
					{
					   Application.LoadLevel(0);
				   }
			   
    	  }
             
        }
    }


public void ShowAdd(){
        if (adscheckr)
        {
            AdMob.showInterstitial();
            adscheckr = false;
        }

		if(btn_Paused)
			btn_Paused.SetActive(false);
	}

	
	/// <summary>
	/// Adds 100 to myCash and raises LevelOpen to the scene index minus one, but never lowers it;
	/// finishing scene 5 makes it at least 4.
	/// </summary>
	public void Dia_Success(){
		TimeController.isGamePaused=true;
		PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash")+100  );
        success.SetActive(true);
	 	allBG.SetActive(true);
		DisableVehControls(false);
		
		ShowAdd();
		
		if(PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel-1)
		{
				PlayerPrefs.SetInt("LevelOpen" , Application.loadedLevel-1 );
		}
		print("LevelOpen..... = "+PlayerPrefs.GetInt("LevelOpen"));
	}
	public void Dia_Failed(){
		TimeController.isGamePaused=true;
		failed.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
	}
	/// <summary>
	/// Always freezes time, even when show is false; callers restore timeScale afterwards.
	/// </summary>
	public void Dia_Paused(bool show){
		bar.gamepaused = show;
		Time.timeScale = 0;
		paused.SetActive(show);
	allBG.SetActive(show);
		// Controls come back when the panel hides and are removed when it shows.
		DisableVehControls(!show);
		
	}

	/// <summary>
	/// Works like Dia_Paused for the refill panel, and it also sets timeScale to 0 whatever show
	/// is.
	/// </summary>
	public void Dia_refill(bool show){
		bar.gamepaused = show;
		Time.timeScale = 0;
		refill.SetActive(show);
		allBG.SetActive(show);
		DisableVehControls(!show);
		
	}

	public void Dia_GameOver(){
		TimeController.isGamePaused=true;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		
		ShowAdd();
		
	}
	public void Dia_TimesUp(){
		TimeController.isGamePaused=true;
		timesup.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
	}

	public void DisableVehControls(bool show){
		if(Player){
		Player.SetActive(show);
		}
		joystick.SetActive(show);
		btn_Character.SetActive(show);
		btn_Punch.SetActive(show);
		// The player crossfades to fly while TimeController.spiderIsFlying and to idle otherwise.
		if(!TimeController.spiderIsFlying)
		    Player.GetComponent<Animation>().CrossFade("idle");
		else
			Player.GetComponent<Animation>().CrossFade("fly");
	}

	public void Btn_Main(){Application.LoadLevel( 0 ); }
	
	public void Btn_Restart(){
		restartcar=true;
		Application.LoadLevel( Application.loadedLevel );
		loading.SetActive(true);
	}

	public void Btn_Next(){
		
			// Always loads scene 2, unlike the Button_next click, which goes to the next build
			// index.
			Application.LoadLevel ( 2  ); print("Application");
		
	}

	IEnumerator Delay(){
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
	}

	public void Btn_Resume(){
		// Dia_Paused(false) sets timeScale to 0, so it is restored to 1 afterwards.
		Dia_Paused(false);
		
		TimeController.isGamePaused=false;
		Time.timeScale=1.0f;
		
	}
}
