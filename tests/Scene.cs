// Helpers that do the host's part for the tests: a fresh level, objects, frames and clicks.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Scene
{
	public static Camera cam;

	// A fresh level of the given index, with a main camera at the origin looking along +z.
	public static void Load (int level)
	{
		Application.LoadLevel (level);
		Application.isPlaying = true;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		PlayerPrefs.DeleteAll ();
		cam = Make ("Main Camera", "MainCamera").AddComponent<Camera> ();
	}

	public static GameObject Make (string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject (name);
		g.tag = tag;
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	// Fills the script's empty GameObject and TextMesh fields with the objects named after them,
	// made when the scene has none, so that two scripts share an object by its field's name.
	public static T Add<T> (GameObject g) where T : MonoBehaviour, new ()
	{
		T script = g.AddComponent<T> ();
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (f.GetValue (script) != null)
				continue;
			if (f.FieldType == typeof (GameObject))
				f.SetValue (script, GameObject.Find (f.Name) ?? Make (f.Name));
			if (f.FieldType == typeof (TextMesh))
				f.SetValue (script, Make (f.Name).AddComponent<TextMesh> ());
		}
		return script;
	}

	// An object kept out of play, as a prefab is: its scripts run only in the copies made of it.
	public static GameObject Prefab (string name)
	{
		GameObject assets = Make ("assets");
		assets.SetActive (false);
		GameObject prefab = Make (name);
		prefab.transform.parent = assets.transform;
		return prefab;
	}

	public static void Run (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds * 60); i++)
			Application.Frame (1f / 60);
	}

	// A button: a collider in front of the camera at (x, y), clicked at that screen point.
	public static GameObject Button (string name, float x, float y = 0)
	{
		GameObject button = Make (name, "Untagged", x, y, 10);
		button.AddComponent<BoxCollider> ();
		return button;
	}

	public static void Click (GameObject button)
	{
		Input.Click (button.transform.position - cam.transform.position);
		Application.Frame (1f / 60);
	}
}
