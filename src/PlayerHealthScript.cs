/*
 * Tracks player health as a row of icons. Each HealthReduce call hides one icon, and hiding the
 * last one sets the static game-over flag and shows the failed dialog. While the game is failed,
 * Update raycasts mouse clicks from Cam and loads the level scene, the current scene or the main
 * scene, depending on which button is hit.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour 
{
	public Transform[] playerhealth;
	private float playerHealthCounter;
	/// <summary>
	/// Holds the remaining health and the next icon index at once: starting at 10, playerhealth
	/// needs 10 entries, and the first hit hides entry 9.
	/// </summary>
	private int i = 10;
	private GameObject[] Enemies;

	private bool isFailedGame;
	private bool isDestroy;

	public GameObject dia_missionFailed;
    public GameObject spnr;

	public Camera Cam;
	private RaycastHit hit;
	public AudioClip buttonClick;

	public GameObject button_level;
	public GameObject button_rest;
	public GameObject button_main;

    public static bool isGameOver;
    public static bool isGamecomplete;
	private bool adsCheck1;
	// Use this for initialization
	void Start () 
	{
		// Statics survive scene loads, so each scene starts with these flags cleared.
		isGamecomplete = false;
		isGameOver = false;
		adsCheck1 = false;
        AudioListener.volume = 1.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");

		if(isFailedGame)
        {
			Ray ray = Cam.ScreenPointToRay(Input.mousePosition);

			if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
            {
				GetComponent<AudioSource>().PlayOneShot(buttonClick);
				if(hit.collider.gameObject == button_level)
                {
					// Time.timeScale carries across scene loads, so it is set back to 1 before
					// each load.
					Time.timeScale = 1;
					Application.LoadLevel(2);
				}
				if(hit.collider.gameObject == button_rest)
                {
					Time.timeScale = 1;
					Application.LoadLevel(Application.loadedLevel);
				}
				if(hit.collider.gameObject == button_main)
                {
					Time.timeScale = 1;
					Application.LoadLevel(0);
				}
			}
		}
	}

	/// <summary>
	/// Takes one point and hides its icon; the last point opens the failed menu.
	/// </summary>
	public void HealthReduce()
    {
		if(i > 0)
		{
			i--;
			playerhealth[i].gameObject.SetActive(false);
			if(i == 0)
			{
				isGameOver = true;
				isFailedGame = true;
				dia_missionFailed.SetActive(true);
			}
		}
	}
}
