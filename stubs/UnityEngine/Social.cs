// Stands in for Unity's Social API: with no platform set, the local user is not signed in and every
// report answers false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void Authenticate(ILocalUser user, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

// The game only imports these namespaces; one Unity type each makes them exist.
namespace UnityEngine.SocialPlatforms.GameCenter { public class GameCenterPlatform { } }
namespace UnityEngine.iOS { public static class Device { } }
namespace UnityEngine.Networking { public class UnityWebRequest { } }

namespace UnityEngine
{
	public static class Social
	{
		sealed class NoUser : ILocalUser
		{
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		}

		static readonly ILocalUser nobody = new NoUser();
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active == null ? nobody : Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { if (Active != null) Active.ReportProgress(achievementID, progress, callback); else if (callback != null) callback(false); }
		public static void ReportScore(long score, string board, Action<bool> callback) { if (Active != null) Active.ReportScore(score, board, callback); else if (callback != null) callback(false); }
	}
}
