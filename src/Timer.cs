/*
 * Measures time on the level clock from a start point, minus time spent paused, and shows it as
 * whole seconds on the TextMesh of the scene object named TimerDisplay. Elapsed time is derived as
 * timeSinceLevelLoad - start - paused_seconds. The cached seconds field is refreshed only while
 * not paused, so reads during a pause return the last value.
 */
using UnityEngine;

public class Timer: MonoBehaviour {
	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;
	
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	
	private bool isStarted = false;
	private bool isPaused = false;
	
	
	private float timeDelay; //seconds
	GameObject TimeForDisplay;
	TextMesh TM;
	
	public void reset() {
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	void Update() {
		// Toggle refreshes seconds first, and the label is written only on frames where it reports
		// no interval boundary.
		if (Toggle()) {
		}
		else
		{
			int t = (int) seconds;
			TM.text = t+"Seconds"; 
			
		}
		
	}
	public void Start() {

		TimeForDisplay = GameObject.Find("TimerDisplay");
		TM = TimeForDisplay.GetComponent<TextMesh>();

		reset();
		
		// reset the starting point of this guy
		startTime = 0;
	    start = Time.timeSinceLevelLoad; 
		isStarted = true;
		isPaused = false;
	}
	
	public void pause() {
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void resume() {
		isPaused = false;
		// If the timer was paused at 20 and resumed at 23, this adds 3, so elapsed time picks up
		// where it stopped.
		paused_seconds = paused_seconds + Time.timeSinceLevelLoad - start_paused_seconds;
	}	
	public void SetTimeDuration(float t) {
		timeDelay = t;
	}
	
	public void Increment(float t) {
		start += t;

		//check if we hit 0
		if (start > Time.timeSinceLevelLoad) {
			//bad..
			reset();
		}

	}
	
	
	public void Decrement(float t) {
		start -= t;

		//check if we hit 0
		if (start > Time.timeSinceLevelLoad) {
			//bad..
			reset();
		}		
	}
	
	public int GetElapsedTime() {
		if (!isPaused) {
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			return (int) seconds;
		}		
		return (int) seconds;
	}
	public float GetElapsedSeconds() {
		if (!isPaused) {
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			return (float) seconds;
		}		
		return (float) seconds;
	}
	
	public bool Toggle() {
		
		if (!isPaused) {
			
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			//use the elapsed difference...
			if ((seconds - startTime) >= timeDelay) {
				// With timeDelay 5, a true at 5.2 s moves this mark to 5.2, so the next true comes
				// at 10.2 s or later.
				startTime = seconds;
				return true;
			}
			else
				return false;
		}
		
		return false;
	}
}
