/*
 * Adds 300 per headshot and replays a popup. The object is put back at the local position saved in
 * Start, shown, and moved by iTween to local y 15.25125 over 2 s. When the move ends, iTween calls
 * Disappear on this object to hide the popup again.
 */
using UnityEngine;

public class ScoreCalculator : MonoBehaviour {

	private int Score;
	public GameObject HeadShotScore;
	private Vector3 StartPosition;
	// Use this for initialization
	void Start () {
		StartPosition = HeadShotScore.transform.localPosition;
	}
	
	public void ScoreCalculate()
    {
	}
	public void ScoreCalculateHeadShot()
    {
		
		Score = Score + 300;
		HeadShotScore.transform.localPosition = StartPosition;
		HeadShotScore.SetActive(true);
		iTween.MoveTo(HeadShotScore,iTween.Hash("y",15.25125f,"islocal",true,"time",2.0f,
			"easetype",iTween.EaseType.easeInOutSine,"oncomplete","Disappear","oncompletetarget",gameObject)); 
	}
	void OnGUI()
    {
	}
	void Disappear()
    {
		HeadShotScore.SetActive(false);
	}
}
