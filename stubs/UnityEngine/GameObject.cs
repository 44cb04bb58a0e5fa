// Stands in for Unity's GameObject: active state, tag and layer, components, Find by name/path/tag,
// and the Awake/OnEnable/OnDisable/OnDestroy messages as objects are added, activated and destroyed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf0 = true;
		internal bool keptOnLoad;
		Transform transform0;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool register)
		{
			objectName = name;
			// Every object gets a RectTransform, where Unity gives a plain Transform to objects
			// outside UI, so casting any transform to RectTransform succeeds here.
			transform0 = new RectTransform();
			transform0.gameObject0 = this;
			components.Add(transform0);
			all.Add(this);
		}

		public Transform transform { get { return transform0; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf0; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelf0) return false;
				Transform p = transform0.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (destroyed || activeSelf0 == value) return;
			bool before = activeInHierarchy;
			activeSelf0 = value;
			bool after = activeInHierarchy;
			if (!before && after) Activate();
			else if (before && !after) Deactivate();
		}

		/// <summary>
		/// A tag that is not defined just gives false here, unlike Unity, which throws.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		// Awake (once) then OnEnable on every enabled behaviour of this active tree.
		internal void Activate()
		{
			if (StandIn.Player.building) return;
			foreach (GameObject g in Tree()) if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) c.WakeUp();
			foreach (GameObject g in Tree()) if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) c.EnableIfActive();
		}

		internal void Deactivate()
		{
			foreach (GameObject g in Tree())
				foreach (Component c in g.components.ToArray()) c.DisableIfWasActive();
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform0.children.ToArray())
				foreach (GameObject g in child.gameObject.Tree()) yield return g;
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return transform0;
			Component c = AddComponentSilently(type);
			if (activeInHierarchy && !StandIn.Player.building) { c.WakeUp(); c.EnableIfActive(); }
			return c;
		}

		internal Component AddComponentSilently(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject0 = this;
			Serializer.FillDefaults(c);
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return transform0.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return transform0.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return transform0.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform0.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return transform0.GetComponentInParent<T>(); }

		// ---- messages ----

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) received |= ((MonoBehaviour)c).Receive(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }

		/// <summary>
		/// The options argument is ignored, so nothing is logged when no object receives the
		/// message, unlike Unity with RequireReceiver.
		/// </summary>
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			foreach (GameObject g in Tree().ToArray())
				if (g.activeInHierarchy) g.SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
		}

		// ---- find ----

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in all.ToArray())
				{
					if (root.destroyed || root.transform0.parent != null || root.name != parts[0] || !root.activeInHierarchy) continue;
					Transform t = root.transform0.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject g in all.ToArray()) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (activeInHierarchy) Deactivate();
			foreach (GameObject g in Tree().Reverse().ToArray())
			{
				foreach (Component c in g.components.ToArray()) c.DestroyNowSilently();
				g.destroyed = true;
				all.Remove(g);
			}
			if (transform0.parent != null) transform0.parent.children.Remove(transform0);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
}
