// Stands in for the Firebase SDK's editor extensions: the database here is in memory, so the URL is not needed.
namespace Firebase.Unity.Editor
{
	public static class FirebaseEditorExtensions
	{
		public static void SetEditorDatabaseUrl(this FirebaseApp app, string url)
		{
		}
	}
}
