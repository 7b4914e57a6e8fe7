/*
 * Runs one level. Start resets the shared static flags and picks the time limit for the loaded
 * scene. Update counts that limit down, shows it, and checks win, fail and pause conditions.
 * Results go through GameDialogs with Time.timeScale set to 0 to freeze play, and scenes 3 to 12
 * succeed once enough enemies are counted. Coroutines are started by name, so the strings must
 * match the method names.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour
{
	public TextMesh timeTM;
	public TextMesh eneCounter;
	public TextMesh carCounterText;
    public float timeToCompleteLevel;
    /// <summary>
    /// Indexed by Application.loadedLevel, with 22 entries for scenes 0 to 21; scenes 3 to 12, the
    /// enemy-count levels, get 1000000000 s.
    /// </summary>
    private int[] timeToCompleteLevels = { 180, 0, 100, 1000000000, 1000000000, 1000000000, 
		1000000000,1000000000,1000000000,1000000000,1000000000,1000000000,1000000000,3000,3000,
		1500,1500,2000,15000,1000,1000,1000
	};
    /// <summary>
    /// Static state is shared with other scripts and survives scene loads, which is why Start sets
    /// it again.
    /// </summary>
    public static bool isTimeOver;
	public static bool isCar;
	public static bool controllsteer;
    public static bool controllbutton;
	public static bool controlltilt;
    public static bool isGamePaused;
	public static bool gunIsSelected;
	public static bool spiderIsFlying;
	public static bool heliIsCrashed;
	public static int enemyCounter;
	public static int carCounter;
	public static int carLife = 5;
	public  bool gunButtonHandler;
    public GameObject buttonPaused;
	public GameObject BtnCar;
	public GameObject BtnFly;
	public GameObject btnGround;
	public GameObject joyStick;
	public GameObject joyStick2;
	public GameObject Character;
	public GameObject characterUI;
	public GameObject collissionDetecter;
	public GameObject mainCam;
	public GameObject emptyObj;
	public GameObject player;
	public GameObject spiderSound;
	public GameObject buttonnext;
	public static int gunSelected;
	
	public Camera cam;
	private RaycastHit hit;
	private Ray ray;
	public GameObject maincamera;
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	public GameObject player4;

	void Start()
    {
		carLife = 5;
		isCar = false;
		enemyCounter = 0;
		heliIsCrashed = false;
		gunButtonHandler = false;
		spiderIsFlying = false;
		targetpod.targetCounter = 1;
		targetpod1.targetCounter = 1;
		gunSelected = 0;
		gunIsSelected = false;
		controllsteer = false;
		controllbutton = false;
		controlltilt = false;
        // A scene index of 22 or more throws IndexOutOfRangeException here.
        timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
        isTimeOver = false;
        isGamePaused = false;
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so the 1 s wait runs before play is frozen.
	/// </summary>
	IEnumerator Dai_Fail()
	{
		print("it is called......");
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0;

		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	}
	void Update()
    {
		// A heli crash fails the level 1 s later, once per crash.
		if(heliIsCrashed)
		{
			heliIsCrashed = false;
			StartCoroutine("Dai_Fail");
		}
		// Flying ends once the player drops to y 211 or lower; btn_Fly lifts the player 10 units.
		if(player.transform.position.y <= 211f && spiderIsFlying)
        {
			spiderIsFlying = false;
			player.GetComponent<Animation>().CrossFade("idle");
			joyStick2.SetActive(false);
		}
		eneCounter.text = enemyCounter.ToString();
        // Scene n needs n + 1 counted enemies; for example, scene 3 needs 4 and scene 12 needs 13.
        if (Application.loadedLevel == 3 && enemyCounter >= 4)
        {
            bar2.playerHealth = false;
            StartCoroutine("levelComplete");
        }
		if(Application.loadedLevel == 4 && enemyCounter >= 5)
        {
			bar2.playerHealth = false;
			StartCoroutine("levelComplete");
		}
		if(Application.loadedLevel == 5 && enemyCounter >= 6)
        {
			bar2.playerHealth = false;
			StartCoroutine("levelComplete");
		}
		if(Application.loadedLevel == 6 && enemyCounter >= 7)
        {
			bar2.playerHealth = false;
			StartCoroutine("levelComplete");
		}
		if(Application.loadedLevel == 7 && enemyCounter >= 8)
        {
			bar2.playerHealth = false;
			StartCoroutine("levelComplete");
		}
		if(Application.loadedLevel == 8 && enemyCounter >= 9)
        {
			bar2.playerHealth = false;
			StartCoroutine("levelComplete");
		}
		if(Application.loadedLevel == 9 && enemyCounter >= 10)
        {
			bar2.playerHealth = false;
			StartCoroutine("levelComplete");
		}
		if(Application.loadedLevel == 10 && enemyCounter >= 11)
        {
			bar2.playerHealth = false;
			StartCoroutine("levelComplete");
		}
		if(Application.loadedLevel == 11 && enemyCounter >= 12)
        {
			bar2.playerHealth = false;
			StartCoroutine("levelComplete");
		}
		if(Application.loadedLevel == 12 && enemyCounter >= 13)
        {
			bar2.playerHealth = false;
			StartCoroutine("levelComplete");
		}

		// The Android back button arrives as KeyCode.Escape, and it returns play to scene 0.
		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel(0);
		}
		
		ray = cam.ScreenPointToRay(Input.mousePosition);
		
        // A click counts as a pause only if the ray from cam hits the buttonPaused collider.
        if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit) && hit.collider.gameObject == buttonPaused)
        {
			GetComponent<GameDialogs>().Dia_Paused(true);
			isGamePaused = true;
			AdNetwork.showChartboost("Default");
			Time.timeScale = 0;	
		}

		// The countdown halts while paused and stops once the value goes negative. At 1000000000
		// the float step is 64, so subtracting one frame's deltaTime leaves the value unchanged.
		if(timeToCompleteLevel >= 0 && !isGamePaused)
        {
			timeToCompleteLevel -= Time.deltaTime;
		}
		// isTimeOver makes the times-up dialog open only once, on the first frame the time is
		// below zero.
		if(timeToCompleteLevel < 0 && !isTimeOver)
        {
			maincamera.GetComponent<GameDialogs>().Dia_TimesUp();
			isTimeOver = true;
			Time.timeScale = 0;
		}
		// The cast truncates toward zero: 99.7 left of a 100 s limit shows 99 / 100, and -0.3
		// shows 0.
		timeTM.text = ((int)timeToCompleteLevel).ToString()+" / "+timeToCompleteLevels[Application.loadedLevel].ToString();
	}
	/// <summary>
	/// Shows the times-up dialog after t seconds of scaled time.
	/// </summary>
	IEnumerator Delay(float t)
    {
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}
	public void btn_Fly()
    {
		spiderIsFlying = true;
		player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y+10, player.transform.position.z);
		player.GetComponent<Animation>().CrossFade("fly");
		joyStick2.SetActive(true);
	}
	public void btn_Ground()
    {
	}
	/// <summary>
	/// btn_Fire sets the shared fireController.isBulletFired flag, and btn_Fired clears it.
	/// </summary>
	public void btn_Fire()
    {
		fireController.isBulletFired = true;
	}
	public void btn_Fired()
    {
		fireController.isBulletFired = false;
	}
	IEnumerator levelComplete()
    {
		yield return new WaitForSeconds(1.5f);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();

	}
	/// <summary>
	/// Plays the dance animation with spiderSound active for 3 s, then freezes play and opens the
	/// success dialog.
	/// </summary>
	IEnumerator levelComplete2()
    {
		spiderSound.SetActive(true);
		Character.GetComponent<Animation>().CrossFade("dance");
		yield return new WaitForSeconds(3);
		spiderSound.SetActive(false);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
}
