/*
 * Keeps a wandering enemy's animation looping, picks a new random target point on a frame
 * countdown, and snaps the enemy onto ground tagged scene. Start finds the Player and the
 * PlayerHealthScript; the Decrease coroutine waits three seconds, reduces health and then clears
 * isHit.
 */
using UnityEngine;
using System.Collections;

public class Enemy2 : MonoBehaviour {
	
	public Transform Myself;
	
	public string animationPlay;
	
	public AudioClip[] footstepSound;
	
	public Vector3 targetPosition;
	
	public int timethink;
	
	public Transform Target;
	
	RaycastHit hit;
	
	public float farDist = 5.0f;
	
	bool isHit;
	
	PlayerHealthScript PHS;
	
	public Transform fireSpark;
	
	public bool fireSparkCheck;
	
	public AudioClip enemyshootingSound;
	
	public AudioClip playerHitSound;
	
	int timeSpark;
	
	public bool isPlayerStationary;
	
	Vector3 BoundLook;
	
	void Start(){
		
		isHit=false;
		
		Target=GameObject.FindGameObjectWithTag("Player").transform;
		
		PHS= FindObjectOfType(typeof(PlayerHealthScript)) as PlayerHealthScript;
		
		Myself.GetComponent<Animation>().CrossFade(animationPlay,0.3f);
	
	}
	
	// Update is called once per frame
	void Update () {
		// BoundLook is the target's position taken at this enemy's own height.
		BoundLook= new Vector3(Target.position.x , Myself.position.y , Target.position.z);
		
		Myself.GetComponent<Animation>().CrossFade(animationPlay,0.3f);
		
		if (timethink<=0){
			
			// Int Random.Range excludes its upper bound, so x and z fall in -200..199 and the
			// countdown in 100..499 frames.
			targetPosition = new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
			
			timethink=Random.Range(100,500);
			
		}
		
		else{
			
			timethink--;
			
		}
		
		// The ray points straight down and reaches at most 10 units; only hits on colliders tagged
		// scene move the enemy.
		if(Physics.Raycast(transform.position,-Vector3.up,out hit,10)){
			
			if(hit.collider.tag=="scene"){
			
			// The lift is 0.1*deltaTime, about 0.0017 units at 60 fps, so the enemy sits almost
			// exactly on the hit point.
			transform.position=hit.point+Vector3.up*0.1f*Time.deltaTime;
			
			}
			
		}

	}
	
	public float CalculateDistance(Vector3 Zombies, Vector3 target){
		//Output/Aswer for the distance between these two postions.
		return Vector3.Distance(Zombies, target);
		
	}
	
	IEnumerator Decrease(){
		yield return new WaitForSeconds(3);
		
		PHS.HealthReduce();
		isHit=false;
		
	}
}
