// Stands in for Unity's Animator, Animation and ParticleSystem: they hold and report what was set
// (parameters, triggers, clips played, playing flag); nothing moves. Parameters read back through
// Animator.GetBool/GetInteger/GetFloat, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Kept in lists, not a dictionary, so that Instantiate gives a clone its own copy.
		List<string> names = new List<string>();
		List<object> values = new List<object>();

		public float speed = 1f;

		/// <summary>Stand-in only: the triggers set, in order (a set trigger also reads back true through GetBool).</summary>
		public List<string> standInTriggers = new List<string>();

		void Set(string name, object value)
		{
			int i = names.IndexOf(name);
			if (i < 0) { names.Add(name); values.Add(value); } else values[i] = value;
		}

		T Get<T>(string name)
		{
			int i = names.IndexOf(name);
			return i >= 0 && values[i] is T ? (T)values[i] : default(T);
		}

		public void SetBool(string name, bool value) { Set(name, value); }
		public void SetInteger(string name, int value) { Set(name, value); }
		public void SetFloat(string name, float value) { Set(name, value); }
		public void SetTrigger(string name) { Set(name, true); standInTriggers.Add(name); }
		public bool GetBool(string name) { return Get<bool>(name); }
		public int GetInteger(string name) { return Get<int>(name); }
		public float GetFloat(string name) { return Get<float>(name); }
	}

	public sealed class AnimationClip : Object
	{
		internal AnimationClip() { }

		public float length { get; internal set; }
	}

	public sealed class AnimationState
	{
		public float time;
	}

	public sealed class Animation : Behaviour
	{
		List<string> states = new List<string>();
		List<AnimationState> stateValues = new List<AnimationState>();

		/// <summary>Stand-in only: the clips played, in order.</summary>
		public List<string> standInPlayed = new List<string>();

		public bool isPlaying { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				int i = states.IndexOf(name);
				if (i >= 0) return stateValues[i];
				states.Add(name);
				stateValues.Add(new AnimationState());
				return stateValues[stateValues.Count - 1];
			}
		}

		public bool Play(string animation) { standInPlayed.Add(animation); isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
		public void Stop(string name) { isPlaying = false; }
		public AnimationClip GetClip(string name) { return new AnimationClip { name = name }; }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; } = true;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public bool IsAlive(bool withChildren) { return isPlaying; }
	}
}
