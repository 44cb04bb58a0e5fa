using UnityEngine;

[DisallowMultipleComponent]
public class Destroy : MonoBehaviour
{

    public float time; // Vreme koje je potrebno da se Objekat unisti

    /// <summary>
    /// time is in seconds, counted from Start rather than from creation; 0 removes the object at
    /// the end of the frame.
    /// </summary>
    void Start()
    {
        Object.Destroy(this.gameObject, time); // Unistavanje objekta
    }

}
