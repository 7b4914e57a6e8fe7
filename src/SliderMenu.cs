using UnityEngine;

/// <summary>
/// The level-select page, 0 to 2, that buttons shows; its left and right arrows turn it.
/// </summary>
public class SliderMenu : MonoBehaviour {

	public static int count;
	public GameObject left;
	public GameObject right;
	RaycastHit hit;

	void Start () {
		count = 0;
	}

	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit)) {
			if (hit.collider.gameObject == left && count > 0)
				count--;
			if (hit.collider.gameObject == right && count < 2)
				count++;
		}
	}
}
