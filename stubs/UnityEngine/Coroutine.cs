// Stands in for Unity's coroutines and yield instructions: null, WaitForSeconds (scaled),
// WaitForSecondsRealtime, WaitForEndOfFrame, WaitForFixedUpdate, WaitUntil/WaitWhile, a nested
// IEnumerator or Coroutine, and AsyncOperation / WWW (wait until done).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingFor;
		float waitUntil;
		internal bool done, atEndOfFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }

		internal void Stop() { done = true; owner.coroutines.Remove(this); }

		internal bool Ready(bool endOfFrame)
		{
			if (done) return false;
			if (atEndOfFrame != endOfFrame) return false;
			object w = waitingFor;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time >= waitUntil;
			if (w is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= waitUntil;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
			// Any other yield value, WaitForFixedUpdate included, lets the routine go on at the
			// next check here, not after a physics step as in Unity.
			return true;
		}

		// Runs the routine to its next yield.
		internal void Step()
		{
			while (!done)
			{
				if (owner == null || !owner.gameObject.activeInHierarchy) { Stop(); return; }
				IEnumerator top = stack.Peek();
				bool more = false;
				StandIn.Player.Guard(() => { more = top.MoveNext(); return null; }, () => { more = false; });
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				object y = top.Current;
				waitingFor = y;
				atEndOfFrame = y is WaitForEndOfFrame;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); waitingFor = null; continue; }
				if (y is WaitForSeconds) waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				if (y is WaitForSecondsRealtime) waitUntil = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)y).time;
				return;
			}
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public class WaitForSecondsRealtime : YieldInstruction
	{
		public float time;
		public WaitForSecondsRealtime(float time) { this.time = time; }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float progress0;
		public bool allowSceneActivation = true;
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : progress0; } }
		public int priority { get; set; }
	}
}
