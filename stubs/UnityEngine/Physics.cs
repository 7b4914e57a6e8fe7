// Stand-in for the Unity engine (UnityEngine), not Unity itself: rays against box colliders and the
// camera's screen rays. Nothing is simulated; the host delivers OnCollisionEnter and the like itself
// with GameObject.SendMessage and the Collision, Collider or ControllerColliderHit it makes.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		// The nearest enabled collider on an active object ahead of the origin; one that holds the
		// origin is not met, as in Unity.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float nearest = maxDistance;
			foreach (GameObject g in GameObject.scene)
				foreach (Component c in g.components) {
					Collider box = c as Collider;
					float distance;
					if (box != null && box.enabled && g.activeInHierarchy && box.Meets (origin, d, out distance) && distance <= nearest) {
						nearest = distance;
						hitInfo.collider = box;
						hitInfo.point = origin + d * distance;
					}
				}
			return hitInfo.collider != null;
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}
	}

	// A box centred on its transform and sized by its scale, along the world axes.
	public class Collider : Component
	{
		public bool enabled = true;

		internal bool Meets (Vector3 origin, Vector3 d, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 centre = transform.position, size = transform.localScale;
			float[] o = { origin.x - centre.x, origin.y - centre.y, origin.z - centre.z };
			float[] dir = { d.x, d.y, d.z };
			float[] half = { System.Math.Abs (size.x) / 2, System.Math.Abs (size.y) / 2, System.Math.Abs (size.z) / 2 };
			for (int i = 0; i < 3; i++) {
				if (dir [i] == 0) {
					if (System.Math.Abs (o [i]) > half [i])
						near = float.PositiveInfinity;
					continue;
				}
				float t1 = (-half [i] - o [i]) / dir [i], t2 = (half [i] - o [i]) / dir [i];
				near = System.Math.Max (near, System.Math.Min (t1, t2));
				far = System.Math.Min (far, System.Math.Max (t1, t2));
			}
			distance = near;
			return near <= far && near >= 0;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public Collision (Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; private set; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ControllerColliderHit
	{
		public ControllerColliderHit (Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; private set; }
		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;

		public void AddTorque (Vector3 torque)
		{
			angularVelocity += torque;
		}
	}

	// A plain orthographic view: the screen point (x, y) is a ray along the camera's forward from
	// its position moved x to its right and y up.
	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				GameObject g = GameObject.FindWithTag ("MainCamera");
				return g ? g.GetComponent<Camera> () : null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (transform.position + transform.rotation * new Vector3 (position.x, position.y, 0), transform.forward);
		}
	}
}
