// Stands in for Unity's Android bridge (AndroidJavaClass / AndroidJavaObject). There is no phone here:
// every call is recorded in UnityEngine.StandIn.Device, and a device stand-in may answer it there.
// Without an answer, an AndroidJavaObject result is another stand-in object and other results are default.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public readonly string target;

		public AndroidJavaObject(string className, params object[] args)
		{
			target = className;
		}

		object Ask(string method, object[] args, Type type)
		{
			object answer;
			if (StandIn.Device.Ask(target, method, args, out answer))
				return answer;
			if (type == typeof(AndroidJavaObject))
				return new AndroidJavaObject(method);
			return type != null && type.IsValueType ? Activator.CreateInstance(type) : null;
		}

		public void Call(string methodName, params object[] args) { Ask(methodName, args, null); }
		public T Call<T>(string methodName, params object[] args) { return (T)Ask(methodName, args, typeof(T)); }
		public void CallStatic(string methodName, params object[] args) { Ask(methodName, args, null); }
		public T CallStatic<T>(string methodName, params object[] args) { return (T)Ask(methodName, args, typeof(T)); }
		public T Get<T>(string fieldName) { return (T)Ask(fieldName, new object[0], typeof(T)); }
		public T GetStatic<T>(string fieldName) { return (T)Ask(fieldName, new object[0], typeof(T)); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.StandIn
{
	/// <summary>The phone side of the Android bridge: what the game asked of it, and who answers.</summary>
	public static class Device
	{
		public delegate bool Responder(string target, string method, object[] args, out object answer);

		/// <summary>Every call, as "target.method" with its arguments, in order.</summary>
		public static readonly System.Collections.Generic.List<System.Tuple<string, string, object[]>> Calls =
			new System.Collections.Generic.List<System.Tuple<string, string, object[]>>();

		/// <summary>Set by a device stand-in; answers a call (true) or leaves it to the default (false).</summary>
		public static Responder Answer;

		internal static bool Ask(string target, string method, object[] args, out object answer)
		{
			Calls.Add(System.Tuple.Create(target, method, args ?? new object[0]));
			answer = null;
			return Answer != null && Answer(target, method, args ?? new object[0], out answer);
		}
	}
}
