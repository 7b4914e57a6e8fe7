/*
 * Runs melee combat between the player object and up to fifteen enemies. Each frame it reads
 * per-enemy distances from distanceMeter, makes enemies within 5 units face the player and walk
 * toward it, and hands them back to charterscript2 once they pass 6 units. The enemy chosen by
 * DetectEnemyNum.enemyTag drives the fight: its distance decides whether the enemyAction coroutine
 * swings at the player, while btn_Punch and btn_Kick start enemyReact, which counts a hit. Update
 * turns the first two hits into material swaps on the enemy's child meshes and the third into
 * enemyDeath, which destroys the enemy and resets the tag to 1. Other scripts share this state
 * through static flags, so Start resets them whenever the component starts.
 */
using UnityEngine;
using System.Collections;

public class enemyDetector : MonoBehaviour {

	/// <summary>
	/// Slot i pairs with distanceMeter.distance(i+1), disCheck(i+1) and Check(i+1). Update reads
	/// slots 0 through 14 unconditionally, so the array needs at least 15 entries; destroyed or
	/// empty entries are skipped.
	/// </summary>
	public GameObject[] Enemies = new GameObject [] {};
	public TextMesh eneCounter;

	/// <summary>
	/// player is moved and animated directly, and enemies walk toward its position; emptyObj is not
	/// read in this class.
	/// </summary>
	public GameObject player, enemy,emptyObj;
	/// <summary>
	/// Shared turn flag for the selected enemy. While it is false and the player is within 1.5,
	/// Update starts enemyAction. Punches, kicks and enemyAction set it true; enemyReact and
	/// playerReact clear it after their delays.
	/// </summary>
	public static bool enemyCanAct;
	/// <summary>
	/// Per-instance guard that stops Update from starting a second enemyAction while one is already
	/// waiting.
	/// </summary>
	bool enemyActing;

	public static bool isPoliceActivated;
	public static bool isPoliceDead;

	/// <summary>
	/// Set true by each punch or kick and reset to false only in Start.
	/// </summary>
	public static bool aniController;

	/// <summary>
	/// Per-enemy latch: set when that enemy comes within 5 units and cleared when it passes 6, so
	/// the release code runs once per exit.
	/// </summary>
	public static bool disCheck1;
	public static bool disCheck2;
	public static bool disCheck3;
	public static bool disCheck4;
	public static bool disCheck5;
	public static bool disCheck6;
	public static bool disCheck7;
	public static bool disCheck8;
	public static bool disCheck9;
	public static bool disCheck10;
	public static bool disCheck11;
	public static bool disCheck12;
	public static bool disCheck13;
	public static bool disCheck14;
	public static bool disCheck15;

	/// <summary>
	/// Per-enemy one-shot flag, so this object snaps to face the enemy once on entering 1.5 units
	/// and not on every frame after that.
	/// </summary>
	public static bool Check1;
	public static bool Check2;
	public static bool Check3;
	public static bool Check4;
	public static bool Check5;
	public static bool Check6;
	public static bool Check7;
	public static bool Check8;
	public static bool Check9;
	public static bool Check10;
	public static bool Check11;
	public static bool Check12;
	public static bool Check13;
	public static bool Check14;
	public static bool Check15;

	/// <summary>
	/// chunks holds the most recent instance of effect, which is spawned at particleCube's pose on
	/// each punch or kick.
	/// </summary>
	public GameObject chunks,particleCube,effect;

	/// <summary>
	/// Distance to the enemy selected by DetectEnemyNum.enemyTag, copied from distanceMeter every
	/// frame. It decides whether combat is live (under 1.5) and whether a punch lands (1.5 or
	/// less).
	/// </summary>
	public static float distance;

	/// <summary>
	/// Hits landed on the selected enemy: 1 and 2 swap meshes, 3 kills it, and leaving the 1.5
	/// range resets it to 0.
	/// </summary>
	public static int enemyLifeCount;

     AudioSource audio;

	
	public Material newMaterial;

	/// <summary>
	/// Cleared when a punch or kick lands and restored by enemyReact about 2.15 s later, so at most
	/// one hit counts in that window.
	/// </summary>
	public static bool canPunch = true;

	public static bool canPunch2 = true;

	public AudioClip reactSound,punchSound,deathSound;

	// Use this for initialization

	void Start () {
        // Static fields keep their values across scene loads, so every shared flag is reset here,
        // not only per-instance state.
        audio = GetComponent<AudioSource>();
		isPoliceDead = false;
		isPoliceActivated = false;
		canPunch = true;
		canPunch2 = false;
		enemyCanAct = false;
		enemyLifeCount = 0;
		aniController = false;

		disCheck1 = false;
		disCheck2 = false;
		disCheck3 = false;
		disCheck4 = false;
		disCheck5 = false;
		disCheck6 = false;
		disCheck7 = false;
		disCheck8 = false;
		disCheck9 = false;
		disCheck10 = false;
		disCheck11 = false;
		disCheck12 = false;
		disCheck13 = false;
		disCheck14 = false;
		disCheck15 = false;

		Check1 = false;
		Check2 = false;
		Check3 = false;
		Check4 = false;
		Check5 = false;
		Check6 = false;
		Check7 = false;
		Check8 = false;
		Check9 = false;
		Check10 = false;
		Check11 = false;
		Check12 = false;
		Check13 = false;
		Check14 = false;
		Check15 = false;

		// Starts the fight check out of range; Update overwrites this on its first frame whenever
		// enemyTag is 1 to 15.
		distance = 20f;
         

		
	}
	
	// Update is called once per frame
	void Update () {
		// Each tag from 1 to 15 picks the matching distanceMeter field. Any other tag leaves
		// distance at its last value.
		if (DetectEnemyNum.enemyTag == 1) {

			distance = distanceMeter.distance1;
		}

		if (DetectEnemyNum.enemyTag == 2) {

			distance = distanceMeter.distance2;
		}

		if (DetectEnemyNum.enemyTag == 3) {

			distance = distanceMeter.distance3;
		}
		
		if (DetectEnemyNum.enemyTag == 4) {

			distance = distanceMeter.distance4;
		}
		
		if (DetectEnemyNum.enemyTag == 5) {

			distance = distanceMeter.distance5;
		}
		
		if (DetectEnemyNum.enemyTag == 6) {

			distance = distanceMeter.distance6;
		}
		
		if (DetectEnemyNum.enemyTag == 7) {

			distance = distanceMeter.distance7;
		}
		
		if (DetectEnemyNum.enemyTag == 8) {

			distance = distanceMeter.distance8;
		}
		
		if (DetectEnemyNum.enemyTag == 9) {

			distance = distanceMeter.distance9;}

		if (DetectEnemyNum.enemyTag == 10) {

			distance = distanceMeter.distance10;}

		if (DetectEnemyNum.enemyTag == 11) {

			distance = distanceMeter.distance11;}

		if (DetectEnemyNum.enemyTag == 12) {

			distance = distanceMeter.distance12;}

		if (DetectEnemyNum.enemyTag == 13) {

			distance = distanceMeter.distance13;}

		if (DetectEnemyNum.enemyTag == 14) {

			distance = distanceMeter.distance14;}

		if (DetectEnemyNum.enemyTag == 15) {

			distance = distanceMeter.distance15;}
		
		// A UnityEngine.Object tests false once destroyed, so slots emptied by enemyDeath are
		// skipped here.
		if (Enemies[0]) {
			// Entering within 5 units hands steering from charterscript2 to LookAtTarget, and this
			// runs on every frame the enemy stays inside.
			if (distanceMeter.distance1 <= 5) {
				disCheck1 = true;
				
				Enemies [0].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [0].GetComponent<charterscript2> ().enabled = false;
				// Inside 1.5 the enemy halts and this object targets it. Between 1.5 and 5 it
				// keeps walking toward the player.
				if (distanceMeter.distance1 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [0].transform;
                    if (!Check1)
                    {
                        Check1 = true;
                        transform.LookAt(Enemies[0].transform.position);
                    }
					Enemies [0].GetComponent<Animation>().Stop("walk");
				} else {
					Check1 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [0].GetComponent<Animation> ().CrossFade ("walk");
					// The step is 0.05 units per frame, so speed depends on frame rate. At 60 fps
					// that is 3 units per second, and closing from 5 to 1.5 units takes about 70
					// frames.
					Enemies [0].transform.position = Vector3.MoveTowards (Enemies [0].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance1 > 6 && disCheck1) {
				disCheck1 = false;
				print ("out of the range.....!");
				Enemies [0].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [0].GetComponent<charterscript2> ().enabled = true;
				Enemies [0].GetComponent<Animation> ().CrossFade ("run");
			}
		}
		
		// Slot 1 repeats the slot 0 logic using distance2, disCheck2 and Check2. The slots that
		// follow shift the index in the same way.
		if (Enemies[1]) {
			if (distanceMeter.distance2 <= 5) {
				disCheck2 = true;
				
				Enemies [1].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [1].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance2 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [1].transform;
                    if (!Check2)
                    {
                        Check2 = true;
                        transform.LookAt(Enemies[1].transform.position);
                    }
					Enemies [1].GetComponent<Animation>().Stop("walk");
				} else {
					Check2 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [1].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [1].transform.position = Vector3.MoveTowards (Enemies [1].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance2 > 6 && disCheck2) {
				disCheck2 = false;
				print ("out of the range.....!");
				Enemies [1].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [1].GetComponent<charterscript2> ().enabled = true;
				Enemies [1].GetComponent<Animation> ().CrossFade ("walk");
			}
		}
		
		// Every slot writes LookAtTarget2.target and disables LookAtTarget2 on this object, so
		// whichever slot runs last in a frame decides its final state.
		if (Enemies[2]) {
			if (distanceMeter.distance3 <= 5) {
				disCheck3 = true;
				
				Enemies [2].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [2].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance3 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [2].transform;
                    if (!Check3)
                    {
                        Check3 = true;
                        transform.LookAt(Enemies[2].transform.position);
                    }
					Enemies [2].GetComponent<Animation>().Stop("walk");
				} else {
					Check3 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [2].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [2].transform.position = Vector3.MoveTowards (Enemies [2].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance3 > 6 && disCheck3) {
				disCheck3 = false;
				print ("out of the range.....!");
				Enemies [2].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [2].GetComponent<charterscript2> ().enabled = true;
				Enemies [2].GetComponent<Animation> ().CrossFade ("walk");
			}
		}
		
		if (Enemies[3]) {
			if (distanceMeter.distance4 <= 5) {
				disCheck4 = true;
				
				Enemies [3].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [3].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance4 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [3].transform;
                    if (!Check4)
                    {
                        Check4 = true;
                        transform.LookAt(Enemies[3].transform.position);
                    }
					Enemies [3].GetComponent<Animation>().Stop("walk");
				} else {
					Check4 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [3].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [3].transform.position = Vector3.MoveTowards (Enemies [3].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance4 > 6 && disCheck4) {
				disCheck4 = false;
				print ("out of the range.....!");
				Enemies [3].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [3].GetComponent<charterscript2> ().enabled = true;
				Enemies [3].GetComponent<Animation> ().CrossFade ("walk");
			}
		}
		
		if (Enemies[4]) {
			if (distanceMeter.distance5 <= 5) {
				disCheck5 = true;
				
				Enemies [4].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [4].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance5 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [4].transform;
                    if (!Check5)
                    {
                        Check5 = true;
                        transform.LookAt(Enemies[4].transform.position);
                    }
					Enemies [4].GetComponent<Animation>().Stop("walk");
				} else {
					Check5 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [4].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [4].transform.position = Vector3.MoveTowards (Enemies [4].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance5 > 6 && disCheck5) {
				disCheck5 = false;
				print ("out of the range.....!");
				Enemies [4].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [4].GetComponent<charterscript2> ().enabled = true;
				Enemies [4].GetComponent<Animation> ().CrossFade ("walk");
			}
		}
		
		if (Enemies[5]) {
			if (distanceMeter.distance6 <= 5) {
				disCheck6 = true;
				
				Enemies [5].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [5].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance6 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [5].transform;
                    if (!Check6)
                    {
                        Check6 = true;
                        transform.LookAt(Enemies[5].transform.position);
                    }
					Enemies [5].GetComponent<Animation>().Stop("walk");
				} else {
					Check6 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [5].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [5].transform.position = Vector3.MoveTowards (Enemies [5].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance6 > 6 && disCheck6) {
				disCheck6 = false;
				print ("out of the range.....!");
				Enemies [5].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [5].GetComponent<charterscript2> ().enabled = true;
				Enemies [5].GetComponent<Animation> ().CrossFade ("walk");
			}
		}
		
		if (Enemies[6]) {
			if (distanceMeter.distance7 <= 5) {
				disCheck7 = true;
				
				Enemies [6].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [6].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance7 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [6].transform;
                    if (!Check7)
                    {
                        Check7 = true;
                        transform.LookAt(Enemies[6].transform.position);
                    }
					Enemies [6].GetComponent<Animation>().Stop("walk");
				} else {
					Check7 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [6].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [6].transform.position = Vector3.MoveTowards (Enemies [6].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance7 > 6 && disCheck7) {
				disCheck7 = false;
				print ("out of the range.....!");
				Enemies [6].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [6].GetComponent<charterscript2> ().enabled = true;
				Enemies [6].GetComponent<Animation> ().CrossFade ("walk");
			}
		}
		
		if (Enemies[7]) {
			if (distanceMeter.distance8 <= 5) {
				disCheck8 = true;
				
				Enemies [7].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [7].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance8 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [7].transform;
                    if (!Check8)
                    {
                        Check8 = true;
                        transform.LookAt(Enemies[7].transform.position);
                    }
					Enemies [7].GetComponent<Animation>().Stop("walk");
				} else {
					Check8 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [7].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [7].transform.position = Vector3.MoveTowards (Enemies [7].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance8 > 6 && disCheck8) {
				disCheck8 = false;
				print ("out of the range.....!");
				Enemies [7].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [7].GetComponent<charterscript2> ().enabled = true;
				Enemies [7].GetComponent<Animation> ().CrossFade ("walk");
			}
		}
		
		if (Enemies[8]) {
			if (distanceMeter.distance9 <= 5) {
				disCheck9 = true;
				
				Enemies [8].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [8].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance9 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [8].transform;
                    if (!Check9)
                    {
                        Check9 = true;
                        transform.LookAt(Enemies[8].transform.position);
                    }
					Enemies [8].GetComponent<Animation>().Stop("walk");
				} else {
					Check9 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [8].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [8].transform.position = Vector3.MoveTowards (Enemies [8].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance9 > 6 && disCheck9) {
				disCheck9 = false;
				print ("out of the range.....!");
				Enemies [8].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [8].GetComponent<charterscript2> ().enabled = true;
				Enemies [8].GetComponent<Animation> ().CrossFade ("walk");
			}
		}

		if (Enemies[9]) {
			if (distanceMeter.distance10 <= 5) {
				disCheck10 = true;
				
				Enemies [9].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [9].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance10 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [9].transform;
                    if (!Check10)
                    {
                        Check10 = true;
                        transform.LookAt(Enemies[9].transform.position);
                    }
					Enemies [9].GetComponent<Animation>().Stop("walk");
				} else {
					Check10 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [9].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [9].transform.position = Vector3.MoveTowards (Enemies [9].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance10 > 6 && disCheck10) {
				disCheck10 = false;
				print ("out of the range.....!");
				Enemies [9].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [9].GetComponent<charterscript2> ().enabled = true;
				Enemies [9].GetComponent<Animation> ().CrossFade ("walk");
			}
		}

		if (Enemies[10]) {
			if (distanceMeter.distance11 <= 5) {
				disCheck11 = true;
				
				Enemies [10].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [10].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance11 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [10].transform;
                    if (!Check11)
                    {
                        Check11 = true;
                        transform.LookAt(Enemies[10].transform.position);
                    }
					Enemies [10].GetComponent<Animation>().Stop("walk");
				} else {
					Check11 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [10].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [10].transform.position = Vector3.MoveTowards (Enemies [10].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance11 > 6 && disCheck11) {
				disCheck11 = false;
				print ("out of the range.....!");
				Enemies [10].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [10].GetComponent<charterscript2> ().enabled = true;
				Enemies [10].GetComponent<Animation> ().CrossFade ("walk");
			}
		}

		if (Enemies[11]) {
			if (distanceMeter.distance12 <= 5) {
				disCheck12 = true;
				
				Enemies [11].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [11].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance12 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [11].transform;
                    if (!Check12)
                    {
                        Check12 = true;
                        transform.LookAt(Enemies[11].transform.position);
                    }
					Enemies [11].GetComponent<Animation>().Stop("walk");
				} else {
					Check12 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [11].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [11].transform.position = Vector3.MoveTowards (Enemies [11].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance12 > 6 && disCheck12) {
				disCheck12 = false;
				print ("out of the range.....!");
				Enemies [11].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [11].GetComponent<charterscript2> ().enabled = true;
				Enemies [11].GetComponent<Animation> ().CrossFade ("walk");
			}
		}

		if (Enemies[12]) {
			if (distanceMeter.distance13 <= 5) {
				disCheck13 = true;
				
				Enemies [12].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [12].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance13 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [12].transform;
                    if (!Check13)
                    {
                        Check13 = true;
                        transform.LookAt(Enemies[12].transform.position);
                    }
					Enemies [12].GetComponent<Animation>().Stop("walk");
				} else {
					Check13 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [12].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [12].transform.position = Vector3.MoveTowards (Enemies [12].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance13 > 6 && disCheck13) {
				disCheck13 = false;
				print ("out of the range.....!");
				Enemies [12].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [12].GetComponent<charterscript2> ().enabled = true;
				Enemies [12].GetComponent<Animation> ().CrossFade ("walk");
			}
		}

		if (Enemies[13]) {
			if (distanceMeter.distance14 <= 5) {
				disCheck14 = true;
				
				Enemies [13].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [13].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance14 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [13].transform;
                    if (!Check14)
                    {
                        Check14 = true;
                        transform.LookAt(Enemies[13].transform.position);
                    }
					Enemies [13].GetComponent<Animation>().Stop("walk");
				} else {
					Check14 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [13].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [13].transform.position = Vector3.MoveTowards (Enemies [13].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance14 > 6 && disCheck14) {
				disCheck14 = false;
				print ("out of the range.....!");
				Enemies [13].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [13].GetComponent<charterscript2> ().enabled = true;
				Enemies [13].GetComponent<Animation> ().CrossFade ("walk");
			}
		}
		// Last slot, index 14, which pairs with distance15. Only these 15 slots take part, even if
		// the array holds more.
		if (Enemies[14]) {
			if (distanceMeter.distance15 <= 5) {
				disCheck15 = true;
				
				Enemies [14].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [14].GetComponent<charterscript2> ().enabled = false;
				if (distanceMeter.distance15 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies [14].transform;
                    if (!Check15)
                    {
                        Check15 = true;
                        transform.LookAt(Enemies[14].transform.position);
                    }
					Enemies [14].GetComponent<Animation>().Stop("walk");
				} else {
					Check15 = false;
					
					transform.GetComponent<LookAtTarget2>().enabled = false;
					
					Enemies [14].GetComponent<Animation> ().CrossFade ("walk");
					Enemies [14].transform.position = Vector3.MoveTowards (Enemies [14].transform.position, player.transform.position, 0.05f);
				}        
				
			} else if (distanceMeter.distance15 > 6 && disCheck15) {
				disCheck15 = false;
				print ("out of the range.....!");
				Enemies [14].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [14].GetComponent<charterscript2> ().enabled = true;
				Enemies [14].GetComponent<Animation> ().CrossFade ("walk");
			}
		}

		// Once the current enemy is at least 1.5 away, combat is cancelled: the hit count resets,
		// all coroutines stop, and enemyCanAct clears. Inside 1.5, enemyAction starts only while
		// enemyCanAct is false, and only once until it is stopped or enemyAction sets the flag
		// after about 1.1 s.
		if (distance >= 1.5f) {
			bar2.playerHealth = false;
			enemyCanAct = false;
			enemyLifeCount = 0;
			StopAllCoroutines ();
			enemyActing = false;
			DetectEnemyNum.anicontroller = true;
		} else if (!enemyCanAct && distance < 1.5f && !enemyActing) {
			// Without enemyActing this branch would start a new enemyAction on every frame spent
			// inside 1.5 while the first one waits.
			StartCoroutine ("enemyAction");
			enemyActing = true;
		} else if (enemyCanAct) {
			// After a punch or enemyAction sets enemyCanAct, any pending enemyAction is stopped so
			// its delayed swing does not land. enemyActing then clears, and the next round starts
			// once enemyReact or playerReact sets enemyCanAct back to false.
			StopCoroutine ("enemyAction");
			enemyActing = false;
		}


		// enemyTag must be 1 to 15 here, or the index falls outside the array. The check also
		// skips an enemy that has just been destroyed.
		if (Enemies [DetectEnemyNum.enemyTag - 1]) {

			// First hit: the count becomes 1 and the first grandchild under child 0 gets
			// newMaterial. If that object tests false, the count jumps to 2 and the next block
			// runs in the same frame.
			if (enemyLifeCount == 1) {
				if(Enemies[DetectEnemyNum.enemyTag -1].transform.GetChild(0).GetChild(0).gameObject)
					Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = newMaterial;
				else 
					enemyLifeCount = 2;
			}
			// Second hit: the second grandchild under child 0 is recoloured. If it tests false,
			// the count goes straight to 3 and the enemy dies this frame.
			if (enemyLifeCount == 2) {
				if(Enemies[DetectEnemyNum.enemyTag -1].transform.GetChild(0).GetChild(1).gameObject)
					Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material = newMaterial;
				else
					enemyLifeCount = 3;
			}
			
			// Third hit: the count resets and enemyCanAct goes true so no new enemyAction starts.
			// Child 0 is hidden, the combat coroutines are stopped, and enemyDeath runs the
			// removal.
			if (enemyLifeCount == 3) {
				// Sets PlayerDetector's shared distance to 5.
				PlayerDetector.distance = 5f ;
				enemyLifeCount=0;
				StopCoroutine("enemyReact");
				enemyCanAct = true;
				Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild(0).gameObject.SetActive(false);

				StopCoroutine("enemyReact");
				StopCoroutine("enemyAction");
				StopCoroutine("playerReact");
				StartCoroutine("enemyDeath");
			}
		}
	}
	
	public void btn_Punch ()
	{
		bar2.playerHealth = false;
		// Punches are ignored while TimeController.spiderIsFlying is set. Otherwise the effect and
		// animation play even when no enemy is in reach.
		if (!TimeController.spiderIsFlying) {
			print ("Punch working....");
			chunks = (GameObject)Instantiate (effect, particleCube.transform.position, particleCube.transform.rotation);
			aniController = true;
			
			// When a car is the target, this object turns toward DetectEnemyNum.target and the
			// shared carCounter rises once per press.
			if (DetectEnemyNum.isCar) {
                transform.LookAt(DetectEnemyNum.target.transform.position);
				
				DetectEnemyNum.carCounter++;
			}
			
			player.GetComponent<Animation> ().CrossFade ("punching");
			// Setting the turn flag on every press makes Update cancel a pending enemyAction
			// whenever the player is within 1.5.
			enemyCanAct = true;
			
			// A hit counts only within 1.5 and while canPunch is true. For example, pressing twice
			// within about 2.15 s at distance 1.0 counts one hit.
			if (distance <= 1.5f && canPunch) {
				canPunch = false;
				audio.PlayOneShot(punchSound);
                // DetectEnemyNum.target must be set here, because its position is read without a
                // null check.
                transform.LookAt(DetectEnemyNum.target.transform.position);
				player.GetComponent<Animation> ().CrossFade ("punching");
				StartCoroutine ("enemyReact");
			}
			print ("Punch working....");
		}
		
	}
	
	/// <summary>
	/// Same flow as btn_Punch, with the "kick" animation and a debug print of
	/// PlayerDetector.distance when the kick lands.
	/// </summary>
	public void btn_Kick ()
	{
		bar2.playerHealth = false;
		
		if (!TimeController.spiderIsFlying) {
			chunks = (GameObject)Instantiate (effect, particleCube.transform.position, particleCube.transform.rotation);
			
			aniController = true;
			if (DetectEnemyNum.isCar) {
                transform.LookAt(DetectEnemyNum.target.transform.position);
				
				
				DetectEnemyNum.carCounter++;
			}
			
			player.GetComponent<Animation> ().CrossFade ("kick");
			enemyCanAct = true;
			if (distance <= 1.5f && canPunch ){
				canPunch = false;
				audio.PlayOneShot(punchSound);
                transform.LookAt(DetectEnemyNum.target.transform.position);
				player.GetComponent<Animation> ().CrossFade ("kick");
				StartCoroutine ("enemyReact");
				print ("distance = "+PlayerDetector.distance);
			}
			
			print ("Punch working....");
		}
		
	}
	
	
	/// <summary>
	/// Timeline from a landed hit: at 0 s the count rises, so Update can react on its next frame.
	/// At 0.15 s the react sound and animation play, at 1.15 s the enemy returns to idle, and at
	/// 2.15 s the turn flag and canPunch clear. StopAllCoroutines in Update can end it early.
	/// </summary>
	IEnumerator enemyReact ()
	{
		// The increment comes before any wait, so the mesh swap or death does not depend on the
		// rest of this coroutine finishing.
		enemyLifeCount ++;
		yield return new WaitForSeconds (0.15f);
		audio.PlayOneShot(reactSound);
		
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<Animation> ().CrossFade ("react");
		
		yield return new WaitForSeconds (1f);
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<Animation> ().CrossFade ("idle");
		yield return new WaitForSeconds (1f);
		enemyCanAct = false;
		canPunch = true;
		
	}


	/// <summary>
	/// Enemy swing: bar2.playerHealth stays true for the first second, then the punch sound and
	/// animation play. 0.1 s later the player reacts only if no punch has set enemyCanAct
	/// meanwhile, and the flag is then set. The whole swing takes about 1.1 s.
	/// </summary>
	IEnumerator enemyAction ()
	{
		bar2.playerHealth = true;
		yield return new WaitForSeconds (1f);
		bar2.playerHealth = false;
		
		audio.PlayOneShot(punchSound);
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<Animation> ().CrossFade ("punch");
		yield return new WaitForSeconds (0.1f);
		// A punch or kick during the wait sets enemyCanAct and so cancels the player's reaction.
		if (!enemyCanAct ) {
			StartCoroutine ("playerReact");
		}
		enemyCanAct = true;
		
	}
	
	/// <summary>
	/// Runs independently of enemyAction, so stopping enemyAction does not stop it. About 2.2 s
	/// after starting it clears enemyCanAct. With enemyAction's 1.1 s, that makes the enemy swing
	/// roughly every 3.3 s while the player stays in range.
	/// </summary>
	IEnumerator playerReact ()
	{
		yield return new WaitForSeconds (0.1f);
		
		player.GetComponent<Animation> ().CrossFade ("react");
		
		yield return new WaitForSeconds (0.1f);
		
		audio.PlayOneShot(reactSound);
		yield return new WaitForSeconds (2f);
		player.GetComponent<Animation> ().CrossFade ("idle");
		
		enemyCanAct = false;
	}

	IEnumerator enemyDeath ()
	{
		// The enemy is captured before any wait because enemyTag may change during the 2 s delay,
		// and the reference keeps pointing at the same object.
		GameObject dying = Enemies [DetectEnemyNum.enemyTag - 1];
		// Disabling its distanceMeter and collider first keeps the dying enemy from updating its
		// distance or being hit during the death animation.
		dying.GetComponent<distanceMeter> ().enabled = false;
		dying.GetComponent<BoxCollider> ().enabled = false;
		// The shared kill counter rises once per death, before the animation plays.
		TimeController.enemyCounter++;
		yield return new WaitForSeconds (0);
		audio.PlayOneShot(deathSound);
		dying.GetComponent<Animation> ().CrossFade ("death");
		yield return new WaitForSeconds (2f);
		// After Destroy the slot tests false, so the per-slot loop and the checks on enemyTag skip
		// it.
		Destroy (dying);
		bar2.playerHealth = false;
		// Resetting the tag to 1 makes the enemy in slot 0 the selection again. Setting distance
		// to 5 keeps the fight check out of range until Update copies a fresh distance.
		DetectEnemyNum.enemyTag = 1;
		DetectEnemyNum.anicontroller = true;
		distance = 5f;
		
	}
	
	/// <summary>
	/// Only waits 3 s and changes no state.
	/// </summary>
	IEnumerator delay ()
	{
		yield return new WaitForSeconds (3f);
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the 1 s wait must finish before timeScale goes to 0. The
	/// camera tagged MainCamera must carry GameDialogs.
	/// </summary>
	IEnumerator levelComplete ()
	{
		yield return new WaitForSeconds (1f);
		// Setting timeScale to 0 freezes scaled time, which also stalls every other pending
		// WaitForSeconds.
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}

	public void btnReleased(){

	}
}
