/*
 * Pauses background music while this object is enabled and resumes it on disable, except for the
 * object named KrajEkran.
 */
using UnityEngine;

public class KontrolaPozadinskogZvuka : MonoBehaviour {

    public AudioSource pozadinskaMuz;

    void OnEnable()
    {
        pozadinskaMuz.Pause();
    }

    void OnDisable()
    {
        if(gameObject.name != "KrajEkran")
        {
            pozadinskaMuz.Play();
        }        
    }
}
