/*
 * Runs a gun-selection screen. The left and right objects step through Guns, showing one gun at a
 * time; buy tries to unlock the shown gun, select loads the next scene only when that gun is
 * unlocked, and back loads scene 0. Ownership is stored as PlayerPrefs keys Gun0, Gun1 and so on,
 * and Update re-reads the shown gun's key every frame to switch the Locked overlay. On Android it
 * builds a native exit dialog at Start and shows it on Escape.
 */
using UnityEngine;

public class GunSelection : MonoBehaviour {
	public TextMesh txTotalSocre;
	public GameObject Locked;
	public GameObject[] Guns;
	int Currentindex;
	bool IscurrentGunLocked;
	
	int Totalscore;
	int[] gunPoints;
	
	int shownGun;
	
	public GameObject right;
	public GameObject left;
	
	RaycastHit hit;
	public GameObject Select;
	public GameObject buyButton;
	public GameObject backButton;
	
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	
	public AudioClip buttonClick;
	// Use this for initialization
	void Start () {
		
		if(Application.platform == RuntimePlatform.Android)
		{
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");
		}
		
		Time.timeScale = 1;
		
		txTotalSocre.text="Total Score = "+PlayerPrefs.GetInt("Score").ToString();
		
		Totalscore=PlayerPrefs.GetInt("Score");
		
		// Score needed for each gun index: gun 1 needs a score above 2500.
		gunPoints=new int[]{0,2500};
		
		IscurrentGunLocked=false;
		
		Currentindex=0;

        // shownGun is 0 here, so Gun0 is always marked owned. Owned guns are PlayerPrefs keys Gun0,
        // Gun1… set to 1.
        PlayerPrefs.SetInt("Gun" + shownGun, 1);
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			exitClassObject.Call("ShowExitDialog");
		}
		
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray , out hit))
		{
			
			GetComponent<AudioSource>().PlayOneShot(buttonClick);
			
			if(hit.collider.gameObject == left)
			{
				// Gun Pass records the last arrow pressed: 0 for left, 1 for right.
				PlayerPrefs.SetInt("Gun Pass",0);
				if(Currentindex>0)
				{
				Guns[Currentindex].SetActive(false);
				Currentindex--;
				Guns[Currentindex].SetActive(true);
					shownGun=Currentindex;
				}
			}
			if(hit.collider.gameObject == right)
			{	
				PlayerPrefs.SetInt("Gun Pass",1);
				
				if(Currentindex <Guns.Length-1)
				{
					Guns[Currentindex].SetActive(false);
					Currentindex++;
					Guns[Currentindex].SetActive(true);
					// After the increment Currentindex is at least 1, so shownGun always follows
					// it here.
					if(Currentindex>0)
					{
						shownGun=Currentindex;
					}
				}
			}
			if(hit.collider.gameObject==Select && !IscurrentGunLocked)
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			if(hit.collider.gameObject == buyButton)
			{
				CheckLocked(shownGun);
				Debug.Log(shownGun);
			}
			
			if(hit.collider.gameObject==backButton)
			{
				Application.LoadLevel(0);
			}
			
		}
		// This check runs after click handling, so a successful buy clears the overlay in the same
		// frame.
		if(PlayerPrefs.GetInt("Gun"+shownGun)==1)
		{
			Locked.SetActive(false);
			IscurrentGunLocked=false;
		}
		else
		{
			Locked.SetActive(true);
			IscurrentGunLocked=true;
		}
	}
	
	void CheckLocked(int current)
	{
		// The score must be strictly above the cost, so gun 1 needs at least 2501; gun 0 fails
		// here but stays shown as owned, because Start stores its key as 1.
		if(Totalscore>gunPoints[current] && current>0)
		{
			Debug.Log("here");
			IscurrentGunLocked=false;
			PlayerPrefs.SetInt("Gun"+shownGun, 1);
		}
		else
		{
			IscurrentGunLocked=true;
		}
	}
}
