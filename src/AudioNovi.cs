/*
 * Each time this object is enabled, it reads the saved music and effects volumes (default 1.0) and
 * applies them to the static Zvuci settings and to this object's AudioSources.
 */
using UnityEngine;

public class AudioNovi : MonoBehaviour {

    void OnEnable () {
        float temp = PlayerPrefs.GetFloat("MusicVolume", 1.0f);
        Zvuci.MusicVolume = temp;
        float tmp = PlayerPrefs.GetFloat("EffectsVolume", 1.0f);
       Zvuci.EffectsVolume = tmp;

        // Depends on component order: sources 0, 2 and 3 take the music volume and source 1 the
        // effects volume, so the object needs at least four AudioSources.
        this.gameObject.GetComponents<AudioSource>()[0].volume = temp;
        this.gameObject.GetComponents<AudioSource>()[2].volume = temp;
        this.gameObject.GetComponents<AudioSource>()[3].volume = temp;
        this.gameObject.GetComponents<AudioSource>()[1].volume = tmp;

        
    }
	
	
}
