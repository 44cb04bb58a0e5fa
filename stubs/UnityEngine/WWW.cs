// Stands in for Unity's WWW. No address is called (no run calls one): the request is finished at once
// and answers by the host's network, Application.internetReachability: reachable, no error and an
// empty body; not reachable, an error, as offline. A malformed address is an error either way.
using System;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly string failure;

		public WWW(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) failure = "Malformed URL";
			else if (Application.internetReachability == NetworkReachability.NotReachable) failure = "Cannot resolve destination host";
		}

		public bool isDone { get { return true; } }
		public override bool keepWaiting { get { return false; } }
		public string error { get { return failure; } }
		public string text { get { return ""; } }
		public void Dispose() { }
	}
}
