// Stands in for Unity's Component, Behaviour and MonoBehaviour: the messages Unity sends a script
// (found by name, public or private, as Unity does), coroutines, Invoke by name and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObject0;
		internal bool awoken, enabledCalled;

		public GameObject gameObject { get { return gameObject0; } }
		public Transform transform { get { return gameObject0 == null ? null : gameObject0.transform; } }
		public override string name { get { return gameObject0.name; } set { gameObject0.name = value; } }
		public string tag { get { return gameObject0.tag; } set { gameObject0.tag = value; } }
		public bool CompareTag(string t) { return gameObject0.tag == t; }

		public T GetComponent<T>() { return gameObject0.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject0.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject0.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject0.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return gameObject0.Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		public T GetComponentInParent<T>()
		{
			// Unlike Unity, where GetComponentInParent without an argument skips inactive objects,
			// this walk checks every ancestor, active or not, starting with this object.
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { gameObject0.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject0.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject0.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { gameObject0.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object parameter) { gameObject0.BroadcastMessage(methodName, parameter); }

		internal virtual bool IsEnabled { get { return true; } }

		internal void WakeUp()
		{
			if (awoken || destroyed) return;
			awoken = true;
			Message("Awake");
		}

		internal void EnableIfActive()
		{
			if (enabledCalled || destroyed || !IsEnabled || !gameObject0.activeInHierarchy) return;
			WakeUp();
			if (destroyed || !gameObject0.activeInHierarchy) return;
			enabledCalled = true;
			Message("OnEnable");
		}

		internal void DisableIfWasActive()
		{
			if (!enabledCalled) return;
			enabledCalled = false;
			Message("OnDisable");
			(this as MonoBehaviour)?.StopOnDeactivate();
		}

		internal void DestroyNowSilently()
		{
			if (destroyed) return;
			if (awoken) Message("OnDestroy");
			(this as MonoBehaviour)?.StopEverything();
			destroyed = true;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			DisableIfWasActive();
			DestroyNowSilently();
			gameObject0.components.Remove(this);
		}

		internal virtual void Message(string name) { }
	}

	public class Behaviour : Component
	{
		internal bool enabled0 = true;

		public bool enabled
		{
			get { return enabled0; }
			set
			{
				if (enabled0 == value) return;
				enabled0 = value;
				if (value) EnableIfActive(); else DisableIfWasActive();
			}
		}

		public bool isActiveAndEnabled { get { return enabled0 && gameObject0 != null && gameObject0.activeInHierarchy; } }
		internal override bool IsEnabled { get { return enabled0; } }
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<StandIn.Player.Invocation> invokes = new List<StandIn.Player.Invocation>();

		public bool useGUILayout { get; set; }

		public static void print(object message) { Debug.Log(message); }

		internal static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			methods[key] = m;
			return m;
		}

		internal override void Message(string name) { Call(name, null, false); }

		internal bool Receive(string name, object value)
		{
			if (value != null && Call(name, value, true)) return true;
			return Call(name, null, false) || (value == null && Call(name, null, true));
		}

		// Calls a message by name; an IEnumerator result runs as a coroutine, as Unity does for Start and the like.
		internal bool Call(string name, object value, bool withArg)
		{
			MethodInfo m = Find(GetType(), name, withArg ? 1 : 0);
			if (m == null) return false;
			if (withArg && value != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
			{
				try { value = Convert.ChangeType(value, m.GetParameters()[0].ParameterType); }
				catch (Exception) { return false; }
			}
			object result = StandIn.Player.Guard(() => m.Invoke(m.IsStatic ? null : this, withArg ? new[] { value } : null));
			IEnumerator routine = result as IEnumerator;
			// Any message whose method returns IEnumerator is started as a coroutine in this stub,
			// Awake included, while Unity does not run Awake as one.
			if (routine != null) StartCoroutine(routine);
			return true;
		}

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			var c = new Coroutine(this, routine);
			if (!isActiveAndEnabled0())
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return c;
			}
			coroutines.Add(c);
			c.Step();
			return c;
		}

		bool isActiveAndEnabled0() { return !destroyed && gameObject0 != null && gameObject0.activeInHierarchy; }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Find(GetType(), methodName, value == null ? 0 : 1) ?? Find(GetType(), methodName, 1);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			Coroutine c = StartCoroutine(routine);
			c.methodName = methodName;
			return c;
		}

		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in coroutines.ToArray()) if (c.Runs(routine)) c.Stop(); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in coroutines.ToArray()) if (c.methodName == methodName) c.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }

		// ---- Invoke ----

		public void Invoke(string methodName, float time) { StandIn.Player.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { StandIn.Player.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { foreach (var i in invokes.ToArray()) i.Cancel(); }
		public void CancelInvoke(string methodName) { foreach (var i in invokes.ToArray()) if (i.method == methodName) i.Cancel(); }
		public bool IsInvoking() { return invokes.Count > 0; }
		public bool IsInvoking(string methodName) { return invokes.Any(i => i.method == methodName); }

		internal void StopOnDeactivate() { if (!gameObject0.activeInHierarchy) StopAllCoroutines(); }
		internal void StopEverything() { StopAllCoroutines(); CancelInvoke(); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	[AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { public string fileName; public string menuName; public int order; }
	public class PropertyAttribute : Attribute { }

	public class ScriptableObject : Object
	{
		/// <summary>
		/// No Awake or OnEnable reaches the new object in this stub, while Unity sends both when it
		/// creates a ScriptableObject.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}
	public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
