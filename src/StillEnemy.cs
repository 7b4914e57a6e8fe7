/*
 * Drives an enemy that walks toward the object tagged Player until it is within farDist, then
 * stands and fires. While the player is in range, it takes one point through the scene's
 * PlayerHealthScript every 3 s, and isHit keeps only one Decrease pending at a time. Each frame it
 * also snaps onto ground tagged scene, found by a short downward ray.
 */
using UnityEngine;
using System.Collections;

public class StillEnemy : MonoBehaviour
{
    public float Speed = 3;

    public Transform Myself;
    public float farDist;
    public string animationPlay;

    public AudioClip[] footstepSound;

    public Vector3 targetPosition;
    public int timethink;
    public Transform Target;

    public float distanceLimit;

    private RaycastHit hit;
    private bool isHit;
    PlayerHealthScript PHS;

    public Transform fireSpark;
    public bool fireSparkCheck;

    public AudioClip enemyshootingSound;
    public AudioClip playerHitSound;
    int timeSpark;
    
    public bool isPlayerStationary;
    void Start()
    {
        isHit = false;
        Target = GameObject.FindGameObjectWithTag("Player").transform;       
        PHS = FindObjectOfType(typeof(PlayerHealthScript)) as PlayerHealthScript;
        Myself.GetComponent<Animation>().CrossFade(animationPlay, 0.3f);        
    }

    void Update()
    {
        // Uses the target's x and z at this enemy's own height, so LookAt turns it only around the
        // vertical axis.
        Vector3 targetpos = new Vector3(Target.position.x, transform.position.y, Target.position.z);
        Myself.GetComponent<Animation>().CrossFade(animationPlay, 0.3f);

        if (timethink <= 0)
        {
            // The int overload of Random.Range excludes the maximum, so x and z fall in -200..199,
            // and the next pick comes after 100 to 499 frames.
            targetPosition = new Vector3(Random.Range(-200, 200), 0, Random.Range(-200, 200));
            timethink = Random.Range(100, 500);
        }
        else
        {
            timethink--;
        }

        if (Physics.Raycast(transform.position, -Vector3.up, out hit, 10) && hit.collider.tag == "scene")
        {
            // The lift is scaled by deltaTime, for example about 0.0017 units at 60 fps.
            transform.position = hit.point + Vector3.up * 0.1f * Time.deltaTime;
        }
         
        if (CalculateDistance(transform.position, Target.position) > farDist)
        {
            transform.GetComponent<Animation>().Play(animationPlay);
            if (fireSpark)
            {
                fireSpark.gameObject.SetActive(false);
            }
            transform.position = Vector3.MoveTowards(transform.position,Target.position, 0.9f * Time.deltaTime);
            transform.LookAt(targetpos);
            GetComponent<AudioSource>().Stop();
        }
        else
        {
            transform.GetComponent<Animation>().Play("Fire_standing");

            // The shooting clip restarts only after the previous play has ended, so it repeats
            // back to back while the player is in range.
            if (!GetComponent<AudioSource>().isPlaying && GetComponent<Animation>().isPlaying)
            {
                GetComponent<AudioSource>().clip = enemyshootingSound;
                GetComponent<AudioSource>().Play();
                Debug.Log("Out Side");
                if (fireSpark)
                {
                    fireSpark.gameObject.SetActive(true);

                }
            }
            transform.LookAt(targetpos);
        }
       
		// At a distance of exactly farDist the enemy still fires, but no damage is started.
		if(CalculateDistance(transform.position,Target.position) < farDist && !isHit)
        {
            Debug.Log("Enter in the Area");
			StartCoroutine("Decrease");
			isHit = true;			
		}		
    }

    public float CalculateDistance(Vector3 Zombies, Vector3 target)
    {
        return Vector3.Distance(Zombies, target);
    }
	IEnumerator Decrease()
    {
		// The point is taken even if the player leaves range during the 3 s wait; clearing isHit
		// afterwards lets Update start the next Decrease.
		yield return new WaitForSeconds(3.0f);
		PHS.HealthReduce();
		isHit = false;
	}
}
