/*
 * Builds a hidden Timer template, then spawns an active copy of it with a duration of 12 through
 * gametime.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour {
	GameObject timer;
	
	Timer t;
	// Use this for initialization
	void Start () {
		timer=new GameObject("timerForgame");
		t=timer.AddComponent<Timer>();
		// The template stays inactive so that only the clone is live.
		timer.SetActive(false);
		gametime(12);
		t.Start ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	Timer gametime(int t)
	{
		GameObject newTimer = (GameObject)GameObject.Instantiate(timer, Vector3.zero, Quaternion.identity);
		newTimer.SetActive(true);
		Timer _timer = newTimer.GetComponent<Timer>();
		_timer.SetTimeDuration(t); 
		
		return _timer;
		
	}
	
}
