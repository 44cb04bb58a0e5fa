/*
 * Keeps one AudioSources object alive across scene loads; any later copy destroys its own
 * GameObject in Awake.
 */
using UnityEngine;

public class AudioSources : MonoBehaviour {

    public static AudioSources audioSourcesInstance;

    void Awake()
    {
        if(audioSourcesInstance == null)
        {
            audioSourcesInstance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
