// Stands in for the Firebase SDK's FirebaseApp: the default app, nothing to configure here.
namespace Firebase
{
	public class FirebaseApp
	{
		public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();
	}
}
