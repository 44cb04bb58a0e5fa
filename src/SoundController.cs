/*
 * Holds the sound entries: each Sounds entry pairs an AudioSource with options, and callers
 * address entries by index into allSounds through the static soundController reference that
 * InitializeSoundClass sets. Playing an entry may first stop all stoppable sounds or one chosen
 * entry; other methods mute, loop, delay or fade entries by the same index. Delayed and fade-out
 * playback run as coroutines on this component, and the handles of the most recent ones are kept
 * so they can be cancelled. No index is range-checked.
 */
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour {
    /// <summary>
    /// Assigned by InitializeSoundClass; the screens call through this static reference, so it must
    /// be set before any interface sound plays.
    /// </summary>
    public static SoundController soundController;
    public Sounds[] allSounds;
    /// <summary>
    /// Handle of the latest PlaySoundWithDelayFunction call only.
    /// </summary>
    private Coroutine delayedSoundCoroutine;
    private Coroutine fadeOutCoroutine;
    /// <summary>
    /// Index of the most recent fade-out, with -1 meaning none yet; PlayLoop compares against it.
    /// </summary>
    private int lastSoundForFadeOut = -1;
    // Use this for initialization

    public SoundController() {
        if (soundController != null) {
            soundController = this;
        }
    }

    public void InitializeSoundClass() {
        soundController = this;
    }

    void Start() {

    }

    public void PlayInterfaceSound(int sound) {
            // stopOtherSounds takes precedence, so when it is set stopOneSound is not consulted.
            // AudioSource.Play then starts the clip from the beginning even if it was already
            // playing.
            if (allSounds[sound].stopOtherSounds == true) {
                StopAllSounds();
            } else if (allSounds[sound].stopOneSound == true) {
                StopOneSound(allSounds[sound].whichSoundToStop);
            }
            if (allSounds[sound].clip != null) {
                allSounds[sound].clip.Play();
            }
    }

    public void PlayStandardOnLoop(int trackNum, bool state) {
        if (state == true) {
            // trackNum is a child index under this object, not an allSounds index.
            transform.GetChild(trackNum).GetComponent<AudioSource>().loop = true;
        } else {
            transform.GetChild(trackNum).GetComponent<AudioSource>().loop = false;
        }
    }

    public void PlaySound(int sound) {
        // Behaves exactly like PlayInterfaceSound; both delay coroutines end by calling this.
        if (allSounds[sound].stopOtherSounds == true) {
            StopAllSounds();
        } else if (allSounds[sound].stopOneSound == true) {
            StopOneSound(allSounds[sound].whichSoundToStop);
        }
        if (allSounds[sound].clip != null) {
            allSounds[sound].clip.Play();
        }
    }

    public void MuteAllSounds(string state) {
        // Only entries whose animationName contains "Model" are affected, and any state other than
        // "mute" or "unmute" does nothing.
        if (state == "mute") {
            for (int i = 0; i < allSounds.Length; i++) {
                if (allSounds[i].animationName.Contains("Model")) {
                    allSounds[i].clip.mute = true;
                }
            }
        } else if (state == "unmute") {
            for (int i = 0; i < allSounds.Length; i++) {
                if (allSounds[i].animationName.Contains("Model")) {
                    allSounds[i].clip.mute = false;
                }
            }
        }
    }

    public void MuteOneSound(int sound, string state) {
        if (state == "mute") {
            allSounds[sound].clip.mute = true;
        } else if (state == "unmute") {
            allSounds[sound].clip.mute = false;
        }
    }

    public void PlayLoop(int sound) {
        // Playing a sound that is fading out cancels the fade and restores full volume. Only the
        // most recent fade is tracked, through fadeOutCoroutine.
        if (sound == lastSoundForFadeOut) {
            if (fadeOutCoroutine != null) {
                StopCoroutine(fadeOutCoroutine);
            }
            allSounds[sound].clip.volume = 1; // vratiti zvuk ako se igra lift sa fejdom pre nego sto je pusten
        }
        // A sound that is already playing is left running, so repeated calls do not restart it.
        if (allSounds[sound].clip.isPlaying == false) { // da se izigra sa pocetka
            allSounds[sound].clip.Play();
        }
    }

    public void StopOneSound(int sound) {
        if (allSounds[sound].clip != null) {
            allSounds[sound].clip.Stop();
        } else {
            Debug.Log("Sound Not Added: " + sound);
        }
    }

    public void StopAllSounds() {
        // Entries flagged soundThatCantPause keep playing, and entries without an AudioSource are
        // skipped.
        for (int i = 0; i < allSounds.Length; i++) {
            if (allSounds[i].clip != null && allSounds[i].soundThatCantPause == false) {
                allSounds[i].clip.Stop();
            }
        }
    }

    public void StopTheCoroutine() {
        if (delayedSoundCoroutine != null) {
            StopCoroutine(delayedSoundCoroutine);
        }
    }

    public void PlaySoundWithDelayFunction(int sound, float delay) {
        // Only the last delayed call is kept in delayedSoundCoroutine; an earlier pending one can no
        // longer be cancelled by StopTheCoroutine.
        delayedSoundCoroutine = StartCoroutine(PlaySoundWithDelay(sound, delay));
    }
    public void PlaySoundWithDelayWithoutStopingTheFunction(int sound, float delay) {
        // The handle is not stored, so StopTheCoroutine cannot cancel this one; MuteSound's
        // StopAllCoroutines does.
        StartCoroutine(PlaySoundWithDelay2(sound, delay));
    }

    IEnumerator PlaySoundWithDelay(int sound, float delay) {
        yield return new WaitForSeconds(delay);
        PlaySound(sound);
    }

    IEnumerator PlaySoundWithDelay2(int sound, float delay) {
        yield return new WaitForSeconds(delay);
        PlaySound(sound);
    }

    public void FadeOutSound(int sound, float fadeDuration) {
        if (allSounds[sound].clip == null) {
            return;
        }
        
        lastSoundForFadeOut = sound;
        // fadeDuration divides the clip length to give the fade time: a 4 s clip with fadeDuration
        // 2 fades over about 2 s.
        fadeOutCoroutine = StartCoroutine(FadeOut(allSounds[sound].clip, allSounds[sound].clip.clip.length / fadeDuration, false));
    }


    public static IEnumerator FadeOut(AudioSource audioSource, float fadeTime, bool loop) {
        yield return null;
        // Waits one frame, then lowers the volume linearly by startVolume per fadeTime seconds. At
        // zero it stops the source and restores the original volume, so the next Play starts at
        // full level. A source already at volume 0 is stopped at once.
        float startVolume = audioSource.volume;
        while (audioSource.volume > 0) {
            audioSource.volume -= startVolume * Time.deltaTime / fadeTime;
            yield return null;
        }             
        audioSource.Stop();
        audioSource.volume = startVolume;
    }

    //ovo ispod za muzzika animacije
    public void StopAnimationSound() {
        // Stops each entry flagged animationSound, then cancels the pending sound from
        // PlaySoundWithDelayFunction.
        for (int i = 0; i < allSounds.Length; i++) {
            if (allSounds[i] != null) {
                if (allSounds[i].animationSound) {
                    // When the avatar sleeps the whole method returns at the first animation
                    // sound, so later sounds keep playing and delayedSoundCoroutine is not stopped.
                    if (Constants.spavaAvatar == true) {
                        
                        return;
                    } else {
                        allSounds[i].clip.Stop();
                    }
                }
            }
        }
        StopTheCoroutine();
    }

    public void MuteSound(int sound) {
        if (allSounds[sound].clip != null) {
            allSounds[sound].clip.mute = true;
        }
        // Stops every coroutine on this component, including pending delayed sounds and any fade
        // in progress.
        StopAllCoroutines();
    }

    public void UnmuteSound(int sound) {
        if (allSounds[sound].clip != null) {
            allSounds[sound].clip.mute = false;
        }
    }

   

    /// <summary>
    /// Serializable so entries can be edited in the inspector; an entry's position in allSounds is
    /// the sound number that every method takes.
    /// </summary>
    [System.Serializable]
    public class Sounds {

        public string animationName;
        public AudioSource clip;


        //Options
        public bool stopOtherSounds; // stopiraj sve ostale sounds pre nego sto pustis ovaj
        public bool stopOneSound;    // stopiraj jedan sound
        public int whichSoundToStop; // koji sound treba stopirati

        /// <summary>
        /// Marks the entries that StopAnimationSound stops.
        /// </summary>
        public bool animationSound;
        /// <summary>
        /// Marks the entries that StopAllSounds leaves playing.
        /// </summary>
        public bool soundThatCantPause;
    }

}
