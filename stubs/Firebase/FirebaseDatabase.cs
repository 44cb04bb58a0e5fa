// Stands in for the Firebase Realtime Database: one database kept in memory.
namespace Firebase.Database
{
	public class FirebaseDatabase
	{
		public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

		public DatabaseReference RootReference { get; } = new DatabaseReference(null);
	}
}
