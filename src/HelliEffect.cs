/*
 * At Start, collects every other component on this object; when Return is pressed, it disables
 * each MonoBehaviour among them and logs the object's name.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelliEffect : MonoBehaviour {
	public List<Component> components;
	
	// Use this for initialization
	void Start () {
		
		
		
		components = new List<Component>();
		
		
		foreach (Component c in GetComponents<Component>()) {
			
			if (c != this){
				components.Add(c);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown("return")){
			
			foreach (Component c in components) {
				
				// Transform is not a MonoBehaviour, so it is only logged and never disabled.
				if(c.GetType() == typeof(Transform)){
					
				Debug.Log("Transform is here");
				}
			else if (c is MonoBehaviour) {	MonoBehaviour behaviour = (MonoBehaviour)c;
				behaviour.enabled = false;
				Debug.Log(behaviour.GetComponent<MonoBehaviour>().name);
				
				}
			}
		}
		
	}
}
