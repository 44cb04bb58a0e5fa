// Stands in for Unity's UnityEngine.Events: UnityAction and UnityEvent with listeners added at run time
// (what Button.onClick holds); Invoke calls them in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase
	{
		// Listeners added at run time: Unity does not serialize them, so a clone made by Instantiate lacks them.
		[NonSerialized] List<Delegate> calls;

		internal List<Delegate> listeners { get { return calls ?? (calls = new List<Delegate>()); } }

		public void RemoveAllListeners() { listeners.Clear(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }

		public void Invoke()
		{
			foreach (Delegate d in listeners.ToArray()) ((UnityAction)d)();
		}
	}
}
