// Stands in for Unity's cameras and physics as the game uses them for taps: a ray from a camera through
// a screen point (orthographic mapping from the camera's position, orthographicSize and the Screen size)
// tested against the world boxes of active colliders. Bodies are not simulated: Rigidbody and
// Rigidbody2D hold their values; trigger and collision messages are sent by the host or a test.
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool orthographic = true;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public Color backgroundColor;
		public int cullingMask = -1;

		public static Camera main
		{
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }
		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		/// <summary>
		/// This always uses the orthographic mapping and ignores the camera's rotation, even when
		/// orthographic is false, where Unity would project through fieldOfView.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.y - c.y) / UnitsPerPixel + Screen.height / 2f, w.z - c.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			// The ray always points along world +z, whichever way the camera faces.
			return new Ray(o, Vector3.forward);
		}
	}

	public class Collider : Component
	{
		internal bool enabled0 = true;
		public bool enabled { get { return enabled0; } set { enabled0 = value; } }
		public bool isTrigger;
		internal virtual Bounds WorldBox { get { return new Bounds(transform.position, Vector3.zero); } }
		public Bounds bounds { get { return WorldBox; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Bounds WorldBox { get { return WorldBoxOf(transform, center, size); } }

		internal static Bounds WorldBoxOf(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 s = t.lossyScale;
			Vector3 ws = new Vector3(Mathf.Abs(s.x * size.x), Mathf.Abs(s.y * size.y), Mathf.Abs(s.z * size.z));
			return new Bounds(t.TransformPoint(center), ws);
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		/// <summary>
		/// The sphere is tested as its enclosing box, so unlike Unity, a ray through a box corner
		/// outside the sphere still counts as a hit.
		/// </summary>
		internal override Bounds WorldBox { get { return BoxCollider.WorldBoxOf(transform, center, Vector3.one * radius * 2f); } }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 Size { get { return Vector2.zero; } }
		public Bounds bounds { get { return BoxCollider.WorldBoxOf(transform, offset, new Vector3(Size.x, Size.y, 0f)); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 Size { get { return size; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 Size { get { return Vector2.one * radius * 2f; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, -1); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float d;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (!c.WorldBox.IntersectRay(ray, out d) || d > maxDistance || d >= best) continue;
				best = d;
				hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>What a collision message carries; the host or a test makes one for the object that was hit.</summary>
	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Collision(GameObject other) { gameObject = other; }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; private set; }
		public Collision2D(GameObject other) { gameObject = other; }
	}

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }
	public enum ForceMode2D { Force, Impulse }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// Force and Acceleration change nothing here, and Impulse adds the force straight to
		/// velocity, unlike Unity, which divides an impulse by the mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange) velocity += force; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public RigidbodyType2D bodyType;
		public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		/// <summary>
		/// Only Impulse on a Dynamic body changes velocity, and it adds the force with no division
		/// by mass.
		/// </summary>
		public void AddForce(Vector2 force, ForceMode2D mode) { if (mode == ForceMode2D.Impulse && bodyType == RigidbodyType2D.Dynamic) velocity += force; }
	}
}
