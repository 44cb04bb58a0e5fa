// Stands in for Unity's WWW: real HTTP through HttpClient for addresses on this machine; any other
// address (there is no internet here, and no run calls one) ends with an error, as offline.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly Task<string> request;
		string failure;

		public WWW(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) { failure = "Malformed URL"; return; }
			if (!uri.IsLoopback) { failure = "Cannot resolve destination host"; return; }
			request = new HttpClient().GetStringAsync(uri);
		}

		public bool isDone { get { return request == null || request.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }
		public string error { get { return failure ?? (isDone && request.IsFaulted ? request.Exception.InnerException.Message : null); } }
		public string text { get { return isDone && error == null ? request.Result : ""; } }
		public void Dispose() { }
	}
}
