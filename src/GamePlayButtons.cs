/*
 * Handles pause-menu clicks for the camera it sits on. Once the game is complete or over, clicks
 * are ignored; otherwise each click raycast from the mouse plays a click sound and is matched
 * against the hit object. The pause button toggles the pause dialog and its three buttons, which
 * freezes time and mutes all audio through AudioListener.volume. Resume undoes that, and restart,
 * main menu and any object tagged levels restore time and volume before loading a scene.
 */
using UnityEngine;

public class GamePlayButtons : MonoBehaviour {
	RaycastHit hit;
	public GameObject pauseButton;
	public AudioClip buttonClick;
	Camera Cam;
	
	public static bool isGamePaused;
	
	public GameObject dia_pause;
	public GameObject dia_missionfailed;
	public GameObject dia_missioncomp;
	public GameObject button_res;
	public GameObject button_rest;
	public GameObject button_main;
	public GameObject button_levels;
	void Start () {
		// Cam has to be on this object, because Update builds its ray from it.
		Cam = transform.GetComponent<Camera>();
		isGamePaused=false;
		
	}
	
	void Update () {
		Ray ray = Cam.ScreenPointToRay (Input.mousePosition);
		
		if(!PlayerHealthScript.isGamecomplete && !PlayerHealthScript.isGameOver && Input.GetMouseButtonDown(0) && Physics.Raycast(ray , out hit))
		{
			
			GetComponent<AudioSource>().PlayOneShot(buttonClick);
			
			if(hit.collider.gameObject == pauseButton){
			
			// Closing tests activeInHierarchy but opening tests activeSelf, so if dia_pause is
			// active under an inactive parent, neither branch runs.
			if(dia_pause.activeInHierarchy){
				dia_pause.SetActive(false);
				button_main.SetActive(false);
				button_res.SetActive(false);
				button_rest.SetActive(false);
				Time.timeScale=1.0f;
				isGamePaused=false;
				AudioListener.volume=1;
				print("paused not started");
			}
			
			
			else if(dia_pause.activeSelf==false){
				dia_pause.SetActive(true);
				button_main.SetActive(true);
				button_res.SetActive(true);
				button_rest.SetActive(true);
				Time.timeScale=0;
				isGamePaused=true;
				AudioListener.volume=0;
				print("paused started");
			}
			
			}
			if(hit.collider.gameObject == button_res)
			{
				Time.timeScale=1.0f;
				AudioListener.volume=1;
				isGamePaused=false;
				dia_pause.SetActive(false);
				button_main.SetActive(false);
				button_res.SetActive(false);
				button_rest.SetActive(false);
			}
			if(hit.collider.gameObject == button_rest)
			{
				// Time.timeScale and AudioListener.volume are global and carry across scene loads,
				// so they are reset before loading.
				Time.timeScale = 1.0f;
				AudioListener.volume=1;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(hit.collider.gameObject == button_main)
			{
				Time.timeScale=1.0f;
				AudioListener.volume=1;
				Application.LoadLevel(0);
			}
			
				// Any object tagged levels opens scene 2.
				if(hit.collider.gameObject.tag == "levels"){
				
				Time.timeScale=1.0f;
				AudioListener.volume=1;
				Application.LoadLevel(2);
				
			}
			
			
		}
		
	}
}
