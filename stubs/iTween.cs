// Stand-in for the iTween animation plug-in, not iTween itself: MoveTo on y only, eased in and out
// along a sine, then the oncomplete message sent to the oncompletetarget, as the scripts use it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutSine }

	Hashtable args;
	float from, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	// One move at a time on an object: a new one stops the one running there.
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Destroy (target.GetComponent<iTween> ());
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.from = tween.Local ? target.transform.localPosition.y : target.transform.position.y;
	}

	bool Local { get { return args ["islocal"] is bool && (bool)args ["islocal"]; } }

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min (elapsed / (float)args ["time"], 1);
		float y = from + ((float)args ["y"] - from) * (1 - (float)Math.Cos (Math.PI * t)) / 2;
		Vector3 p = Local ? transform.localPosition : transform.position;
		p.y = y;
		if (Local)
			transform.localPosition = p;
		else
			transform.position = p;
		if (t >= 1) {
			Destroy (this);
			if (args ["oncomplete"] != null)
				((GameObject)(args ["oncompletetarget"] ?? gameObject)).SendMessage ((string)args ["oncomplete"]);
		}
	}
}
