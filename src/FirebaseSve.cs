/*
 * Keeps one live instance that connects to a Firebase Realtime Database and writes rating-dialog
 * feedback under "rate_feedback". Awake stores the first instance in _instanca and destroys the
 * GameObject of any later one. Start caches the root reference, which PosaljiPorukuIzRateDijaloga
 * needs, so that method must not be called before Start has run.
 */
using UnityEngine;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;

public class FirebaseSve : MonoBehaviour
{
    public static FirebaseSve _instanca;
    private string json;
    DatabaseReference mDatabaseRef;


    /// <summary>
    /// This check runs in Awake, after the engine has created the component.
    /// </summary>
    public FirebaseSve()
    {
    }

    void Awake()
    {
        if (_instanca == null)
        {
            _instanca = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

    }

    // Start is called before the first frame update
    void Start()
    {        
        InitializeFirebase();
    }

    private void InitializeFirebase()
    {
        Debug.Log("FireBaseSVE zove start");
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://your-project-id.firebaseio.com/");
        mDatabaseRef = FirebaseDatabase.DefaultInstance.RootReference;
        Debug.Log("FireBaseSVE zove KRAJ start");
    }

    public void PosaljiPorukuIzRateDijaloga(string name, string poruka, string verzijaIgre)
    {
        DatabaseReference usersRef = mDatabaseRef.Child("rate_feedback");
        // Push creates a new unique child key, so each call stores a separate record. The four
        // fields are separate asynchronous writes that are not awaited, and the platform is always
        // "android".
        string key = usersRef.Push().Key;
        string platforma = string.Empty;

        platforma = "android";

        usersRef.Child(key).Child("userDeviceModel").SetValueAsync(name);
        usersRef.Child(key).Child("userRateText").SetValueAsync(poruka);
        usersRef.Child(key).Child("platforma").SetValueAsync(platforma);
        usersRef.Child(key).Child("gameVersion").SetValueAsync(verzijaIgre);
    }

}
