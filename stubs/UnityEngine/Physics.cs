// Stand-in for the Unity engine: bodies, colliders, contacts, rays and the camera. Engine.Frame
// moves the bodies and reports the contacts; nothing is pushed apart and there is no gravity.
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (Time.deltaTime / mass);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual Vector3 boxSize { get { return Vector3.one; } }

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x) * boxSize.x, Mathf.Abs(s.y) * boxSize.y, Mathf.Abs(s.z) * boxSize.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 boxSize { get { return size; } }
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	public class ControllerColliderHit
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;

		// One contact between the two: the normal is the axis of the overlap's smaller side,
		// pointing toward the receiver, and the point lies on the receiver's face along it, in the
		// middle of the overlap.
		internal Collision(Collider receiver, Collider other)
		{
			Bounds a = receiver.bounds, b = other.bounds;
			Vector3 lo = new Vector3(System.Math.Max(a.min.x, b.min.x), System.Math.Max(a.min.y, b.min.y), 0);
			Vector3 hi = new Vector3(System.Math.Min(a.max.x, b.max.x), System.Math.Min(a.max.y, b.max.y), 0);
			Vector3 point = (lo + hi) * 0.5f;
			Vector3 normal;
			if (hi.x - lo.x < hi.y - lo.y)
			{
				normal = a.center.x >= b.center.x ? Vector3.right : Vector3.left;
				point.x = a.center.x >= b.center.x ? a.min.x : a.max.x;
			}
			else
			{
				normal = a.center.y >= b.center.y ? Vector3.up : Vector3.down;
				point.y = a.center.y >= b.center.y ? a.min.y : a.max.y;
			}
			gameObject = other.gameObject;
			contacts = new[] { new ContactPoint { point = point, normal = normal } };
		}
	}

	public static class Physics
	{
		// The first enabled collider that the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.All<Collider>().Where(c => c.enabled))
			{
				if (c.bounds.IntersectRay(ray, out float d) && d < hit.distance)
				{
					hit = new RaycastHit { collider = c, distance = d };
				}
			}
			return hit.collider != null;
		}
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(); }
		}

		// Orthographic: the screen's height spans twice orthographicSize, centred on the camera.
		public Ray ScreenPointToRay(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 offset = new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + offset, Vector3.forward);
		}
	}
}
