/*
 * Plays layered background music by muting, unmuting and fading the audio sources listed in
 * allMusicTracks, where each entry carries a percentage volume and a theme tag that groups tracks
 * together. Start sets the static instance, mutes every track and applies each track's volume.
 * After that, SetMusicForCurrentMood reads the mood flags on Constants and switches to one theme's
 * handler, which fades that theme's group in and most other groups out over two seconds. Fades run
 * as coroutines that write the source volume every frame. A few handlers instead pick tracks by
 * list index, some chosen at random.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class MusicController : MonoBehaviour
{
    public enum Themes
    {
        Default_Theme_1 = 0,
        LevelUp_Theme_1 = 1,
        Toilet_Theme_1 = 2,
        Hungry_Theme_1 = 3,
        Sleepy_Theme_1 = 4,
        Bored_Theme_1 = 5,
        Filthy_Theme_1 = 6,
        Percusion_Theme_1 = 7,
        Theme_2 = 8,
        Theme_3 = 9,
        Ambient = 10,
    };

    /// <summary>
    /// Set in Start rather than on creation, so scripts that read it before this component's Start
    /// runs will find it null.
    /// </summary>
    public static MusicController _instance;

    [System.Serializable]
    public class MusicTracks
    {
        public string trackName;
        public AudioSource musicTrack;
        /// <summary>
        /// A percentage of full volume, divided by 100 wherever it is applied to the source; for
        /// example, 80 becomes 0.8.
        /// </summary>
        [Range(1, 100)]
        public float volume;
        public Themes themes;
    }

    /// <summary>
    /// Gives the generic reorderable list a concrete serializable type, so the inspector can draw
    /// it through the Reorderable attribute below.
    /// </summary>
    [System.Serializable]
    public class AllMusicTracks : Malee.ReorderableArray<MusicTracks>
    {
    }

    /// <summary>
    /// PlayCarHorns plays entries 0 and 1, so the array needs at least two sources.
    /// </summary>
    public AudioSource[] carHorns;

    [Malee.Reorderable()]
    public AllMusicTracks allMusicTracks;

    /// <summary>
    /// At most one of these six flags is true at a time. It records the theme
    /// SetMusicForCurrentMood last started, so a repeated call with the same mood starts no new
    /// fades.
    /// </summary>
    bool needToPee;
    bool hungry;
    bool sleepy;
    bool bored;
    bool dirty;
    bool standard;

    // Use this for initialization
    void Start()
    {
        _instance = this;
        SetMusicOnStart();
    }

    public void SetMusicOnStart()
    {
        MuteAllTracks();
        SetVolumeForTracks();
    }

    public void MuteAllTracks()
    {
        for (int i = 0; i < allMusicTracks.Length; i++)
        {
            allMusicTracks[i].musicTrack.mute = true;
        }
    }

    /// <summary>
    /// Clearing the flags makes the next SetMusicForCurrentMood call start its theme again, even if
    /// the mood has not changed.
    /// </summary>
    public void ResetAllBools()
    {
        needToPee = false;
        hungry = false;
        sleepy = false;
        bored = false;
        dirty = false;
        standard = false;
    }

    /// <summary>
    /// Deactivating and then reactivating each GameObject stops its AudioSource. If the source is
    /// set to play on awake, it restarts from the beginning; mute and volume are left as they were.
    /// </summary>
    public void ResetAllTracks()
    {
        for (int i = 0; i < allMusicTracks.Length; i++)
        {
            allMusicTracks[i].musicTrack.gameObject.SetActive(false);
            allMusicTracks[i].musicTrack.gameObject.SetActive(true);
        }
    }

    public void ResetGroup(Themes theme)
    {
        for (int i = 0; i < allMusicTracks.Length; i++)
        {
            if (allMusicTracks[i].themes == theme)
            {
                allMusicTracks[i].musicTrack.gameObject.SetActive(false);
                allMusicTracks[i].musicTrack.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The value "on" mutes the group's tracks and "off" unmutes them, which is the reverse of
    /// PlayMusic. Any other string changes nothing.
    /// </summary>
    public void MuteGroup(Themes theme, string active)
    {

        for (int i = 0; i < allMusicTracks.Length; i++)
        {
            if (allMusicTracks[i].themes == theme)
            {
                if (active == "on")
                {
                    allMusicTracks[i].musicTrack.mute = true;
                }
                else if (active == "off")
                {
                    allMusicTracks[i].musicTrack.mute = false;
                    Debug.Log("Trying to play this TUNE!");
                }
            }
        }
    }

    /// <summary>
    /// The same speed is used for both the fade in and the fade out. The track is left unmuted when
    /// the fade out ends.
    /// </summary>
    public void PlayFadeInAndOut(int trackNum, float fadeInSpeed)
    {
        PlayMusic(trackNum, "on");
        float maximumVolumne = allMusicTracks[trackNum].volume / 100;
        StartCoroutine(MusicFadeInAndOut(trackNum, maximumVolumne, fadeInSpeed, fadeInSpeed));
    }

    /// <summary>
    /// Every track in the group is unmuted first, so each fade starts from silence at volume 0 and
    /// not from its current level.
    /// </summary>
    public void GroupFadeIn(Themes theme, float fadeInSpeed)
    {
        MuteGroup(theme, "off");

        for (int i = 0; i < allMusicTracks.Length; i++)
        {
            if (allMusicTracks[i].themes == theme)
            {
                float maximumVolumne = allMusicTracks[i].volume / 100;
                StartCoroutine(MusicFadeIn(i, maximumVolumne, fadeInSpeed));
            }
        }
    }

    /// <summary>
    /// Only the volume is lowered here; the tracks stay unmuted.
    /// </summary>
    public void GroupFadeOut(Themes theme, float fadeOutSpeed)
    {
        for (int i = 0; i < allMusicTracks.Length; i++)
        {
            if (allMusicTracks[i].themes == theme)
            {
                float maximumVolumne = allMusicTracks[i].volume / 100;
                StartCoroutine(MusicFadeOut(i, maximumVolumne, fadeOutSpeed));
            }
        }
    }

    void SetVolumeForTracks()
    {
        for (int i = 0; i < allMusicTracks.Length; i++)
        {
            // Only the top of the range is clamped. The Range attribute limits inspector input
            // only, so a value set to 0 or below from code passes through.
            if (allMusicTracks[i].volume >= 100)
            {
                allMusicTracks[i].volume = 100;
            }
            allMusicTracks[i].musicTrack.volume = allMusicTracks[i].volume / 100;
        }
    }

    public void PlayCarHorns()
    {
        carHorns[0].Play();
        carHorns[1].Play();
    }

    /// <summary>
    /// Track numbers are positions in allMusicTracks, not Themes values.
    /// </summary>
    public void PlayMusic(int trackNum, string active)
    {
        // Play the musice on the designaated track
        if (active == "on")
        {
            allMusicTracks[trackNum].musicTrack.mute = false;
        }
        else if (active == "off")
        {
            allMusicTracks[trackNum].musicTrack.mute = true;
        }
    }

    public void PlayMusicFadeIn(int trackNum, float fadeInSpeed)
    {
        // Play the musice on the designaated track
        PlayMusic(trackNum, "on");

        float maximumVolumne = allMusicTracks[trackNum].volume / 100;

        StartCoroutine(MusicFadeIn(trackNum, maximumVolumne, fadeInSpeed));
    }

    /// <summary>
    /// The fadeInSpeed argument is used as the fade-out duration in seconds.
    /// </summary>
    public void PlayMusicFadeOut(int trackNum, float fadeInSpeed)
    {
        //  fade out music
        float maximumVolumne = allMusicTracks[trackNum].volume / 100;

        StartCoroutine(MusicFadeOut(trackNum, maximumVolumne, fadeInSpeed));

    }

    IEnumerator MusicFadeIn(int trackNum, float maxVolume, float fadeInSpeed)
    {
        float startingVolume = 0;
        float currentTime = 0;

        do
        {
            // With a start of 0, MoveTowards returns the smaller of currentTime / fadeInSpeed and
            // maxVolume. Volume therefore rises by 1 every fadeInSpeed seconds until it reaches
            // the cap. For example, with maxVolume 0.5 and speed 2, it is 0.25 at 1 s and holds
            // 0.5 from 2 s on.
            allMusicTracks[trackNum].musicTrack.volume = Mathf.MoveTowards(startingVolume, maxVolume, currentTime / fadeInSpeed);
            currentTime += Time.deltaTime;
            yield return null;

        } while (currentTime <= fadeInSpeed);


        // Sets the exact configured level, since the last value written in the loop comes from a
        // time at or below the duration.
        allMusicTracks[trackNum].musicTrack.volume = allMusicTracks[trackNum].volume / 100;


    }

    IEnumerator MusicFadeInAndOut(int trackNum, float maxVolume, float fadeInSpeed, float fadeOutSpeed)
    {
        float startingVolume = 0;
        float currentTime = 0;

        do
        {
            allMusicTracks[trackNum].musicTrack.volume = Mathf.MoveTowards(startingVolume, maxVolume, currentTime / fadeInSpeed);
            currentTime += Time.deltaTime;
            yield return null;

        } while (currentTime <= fadeInSpeed);

        allMusicTracks[trackNum].musicTrack.volume = allMusicTracks[trackNum].volume / 100;

        float endVolume = 0;
        float currentTime2 = 0;

        do
        {
            // The fade out starts from maxVolume, not from the source's current volume, and uses a
            // separate clock. It moves down by 1 every fadeOutSpeed seconds and stops at 0.
            allMusicTracks[trackNum].musicTrack.volume = Mathf.MoveTowards(maxVolume, endVolume, currentTime2 / fadeOutSpeed);
            currentTime2 += Time.deltaTime;
            yield return null;

        } while (currentTime2 <= fadeOutSpeed);

    }

    IEnumerator MusicFadeOut(int trackNum, float maxVolume, float fadeOutSpeed)
    {

        float endVolume = 0;
        float currentTime = 0;
        // The fade out starts from the live volume, so it can take over from a fade in that is
        // still running. The maxVolume parameter is not read.
        float startVolume = allMusicTracks[trackNum].musicTrack.volume;

        do
        {
            // Computes the larger of startVolume - currentTime / fadeOutSpeed and 0. No assignment
            // follows the loop, so the volume stays at the last value written.
            allMusicTracks[trackNum].musicTrack.volume = Mathf.MoveTowards(startVolume, endVolume, currentTime / fadeOutSpeed);
            currentTime += Time.deltaTime;
            yield return null;

        } while (currentTime <= fadeOutSpeed);
    }

    /// <summary>
    /// The group calls run once per track, not once per theme. If the chosen theme has three
    /// tracks, GroupFadeIn runs three times and starts three fade-in coroutines on each of those
    /// tracks. Every other track likewise triggers a full GroupFadeOut of its own theme.
    /// </summary>
    public void SingleGroupFadeIn(Themes theme, float fadeInSpeed)
    {
        for (int i = 0; i < allMusicTracks.Length; i++)
        {
            if (allMusicTracks[i].themes == theme)
            {

                GroupFadeIn(theme, fadeInSpeed);
            }
            else
            {
                GroupFadeOut(allMusicTracks[i].themes, fadeInSpeed);
            }
        }
    }

    /// <summary>
    /// The flags are checked in a fixed order: piskiMuSe first, then gladanJe, umoranJe, smorenJe
    /// and prljavJe, with the default theme as the fallback. Only the first true flag counts.
    /// </summary>
    public void SetMusicForCurrentMood()
    {
        if (Constants.piskiMuSe)
        {
            if (needToPee) { }
            else
            {
                needToPee = true;
                hungry = false;
                sleepy = false;
                bored = false;
                dirty = false;
                standard = false;

                ToiletTimeMusicTheme();
                Debug.Log("Pusta toilet temu");
            }
        }
        else if (Constants.gladanJe)
        {
            if (hungry) { }
            else
            {
                needToPee = false;
                hungry = true;
                sleepy = false;
                bored = false;
                dirty = false;
                standard = false;

                HungryMusicTheme();
                Debug.Log("Pusta hungry temu");
            }
        }
        else if (Constants.umoranJe)
        {
            if (sleepy) { }
            else
            {
                needToPee = false;
                hungry = false;
                sleepy = true;
                bored = false;
                dirty = false;
                standard = false;
                Debug.Log("Pusta sleepy temu");

                SleepyMusicTheme();
            }
        }
        else if (Constants.smorenJe)
        {
            if (bored) { }
            else
            {
                needToPee = false;
                hungry = false;
                sleepy = false;
                bored = true;
                dirty = false;
                standard = false;
                Debug.Log("Pusta bored temu");

                BoredMusicTheme();
            }
        }
        else if (Constants.prljavJe)
        {
            if (dirty) { }
            else
            {
                needToPee = false;
                hungry = false;
                sleepy = false;
                bored = false;
                dirty = true;
                standard = false;
                Debug.Log("Pusta filthy temu");
                FilthyMusicTheme();
            }
        }
        else
        {
            if (standard) { }
            else
            {
                needToPee = false;
                hungry = false;
                sleepy = false;
                bored = false;
                dirty = false;
                standard = true;
                Debug.Log("Pusta default temu");
                DefaultBackgroundMusic();
            }
        }
    }

    /// <summary>
    /// This and the next four handlers fade their own group in and eight others out over 2 seconds.
    /// Percusion_Theme_1 and Ambient are never touched by any of these five.
    /// </summary>
    public void DefaultBackgroundMusic()
    {
        GroupFadeIn(Themes.Default_Theme_1, 2);
        GroupFadeOut(Themes.Toilet_Theme_1, 2);
        GroupFadeOut(Themes.Hungry_Theme_1, 2);
        GroupFadeOut(Themes.Sleepy_Theme_1, 2);
        GroupFadeOut(Themes.Bored_Theme_1, 2);
        GroupFadeOut(Themes.Filthy_Theme_1, 2);
        GroupFadeOut(Themes.LevelUp_Theme_1, 2);
        GroupFadeOut(Themes.Theme_2, 2);
        GroupFadeOut(Themes.Theme_3, 2);
    }

    public void ToiletTimeMusicTheme()
    {
        GroupFadeOut(Themes.Default_Theme_1, 2);
        GroupFadeIn(Themes.Toilet_Theme_1, 2);
        GroupFadeOut(Themes.Hungry_Theme_1, 2);
        GroupFadeOut(Themes.Sleepy_Theme_1, 2);
        GroupFadeOut(Themes.Bored_Theme_1, 2);
        GroupFadeOut(Themes.Filthy_Theme_1, 2);
        GroupFadeOut(Themes.LevelUp_Theme_1, 2);
        GroupFadeOut(Themes.Theme_2, 2);
        GroupFadeOut(Themes.Theme_3, 2);
    }

    public void HungryMusicTheme()
    {
        GroupFadeOut(Themes.Default_Theme_1, 2);
        GroupFadeOut(Themes.Toilet_Theme_1, 2);
        GroupFadeIn(Themes.Hungry_Theme_1, 2);
        GroupFadeOut(Themes.Sleepy_Theme_1, 2);
        GroupFadeOut(Themes.Bored_Theme_1, 2);
        GroupFadeOut(Themes.Filthy_Theme_1, 2);
        GroupFadeOut(Themes.LevelUp_Theme_1, 2);
        GroupFadeOut(Themes.Theme_2, 2);
        GroupFadeOut(Themes.Theme_3, 2);
    }

    public void SleepyMusicTheme()
    {
        GroupFadeOut(Themes.Default_Theme_1, 2);
        GroupFadeOut(Themes.Toilet_Theme_1, 2);
        GroupFadeOut(Themes.Hungry_Theme_1, 2);
        GroupFadeIn(Themes.Sleepy_Theme_1, 2);
        GroupFadeOut(Themes.Bored_Theme_1, 2);
        GroupFadeOut(Themes.Filthy_Theme_1, 2);
        GroupFadeOut(Themes.LevelUp_Theme_1, 2);
        GroupFadeOut(Themes.Theme_2, 2);
        GroupFadeOut(Themes.Theme_3, 2);
    }

    public void BoredMusicTheme()
    {
        GroupFadeOut(Themes.Default_Theme_1, 2);
        GroupFadeOut(Themes.Toilet_Theme_1, 2);
        GroupFadeOut(Themes.Hungry_Theme_1, 2);
        GroupFadeOut(Themes.Sleepy_Theme_1, 2);
        GroupFadeIn(Themes.Bored_Theme_1, 2);
        GroupFadeOut(Themes.Filthy_Theme_1, 2);
        GroupFadeOut(Themes.LevelUp_Theme_1, 2);
        GroupFadeOut(Themes.Theme_2, 2);
        GroupFadeOut(Themes.Theme_3, 2);
    }

    public void FilthyMusicTheme()
    {
        GroupFadeOut(Themes.Default_Theme_1, 2);
        GroupFadeOut(Themes.Toilet_Theme_1, 2);
        GroupFadeOut(Themes.Hungry_Theme_1, 2);
        GroupFadeOut(Themes.Sleepy_Theme_1, 2);
        GroupFadeOut(Themes.Bored_Theme_1, 2);
        GroupFadeIn(Themes.Filthy_Theme_1, 2);
        GroupFadeOut(Themes.LevelUp_Theme_1, 2);
        GroupFadeOut(Themes.Theme_2, 2);
        GroupFadeOut(Themes.Theme_3, 2);
    }

    /// <summary>
    /// Everything is muted and restarted, then only the track at list index 6 is faded in over 3
    /// seconds.
    /// </summary>
    public void LevelUpMusicTheme()
    {
        MuteAllTracks();
        ResetAllTracks();

        PlayMusicFadeIn(6, 3f);
    }

    public void SwingingAndTheWheelMusicTheme()
    {
        MuteAllTracks();
        ResetAllTracks();

        // These five tracks always play. The extra track below is picked from index 8, 10, 12, 13
        // or 14, so the list needs at least 17 entries.
        PlayMusicFadeIn(7, 1);
        PlayMusicFadeIn(9, 1);
        PlayMusicFadeIn(11, 1);
        PlayMusicFadeIn(15, 1);
        PlayMusicFadeIn(16, 1);

        // Random.Range with integers excludes the upper bound, so the result is 0 to 99. Each of
        // the five 20-value bands picks one track with a 20% chance.
        int guitar = UnityEngine.Random.Range(0, 100);

        if (guitar < 20)
        {
            PlayMusicFadeIn(8, 1);
        }
        else if (guitar < 40)
        {
            PlayMusicFadeIn(10, 1);
        }
        else if (guitar < 60)
        {
            PlayMusicFadeIn(12, 1);
        }
        else if (guitar < 80)
        {
            PlayMusicFadeIn(13, 1);
        }
        else
        {
            PlayMusicFadeIn(14, 1);
        }
    }

    public void HappyMusicTheme()
    {
        MuteAllTracks();
        ResetAllTracks();

        // The values 0 to 32 and 33 to 65 each cover 33 of the 100 outcomes, and 66 to 99 covers
        // 34. Index 19 is used, so the list needs at least 20 entries.
        int happy = UnityEngine.Random.Range(0, 100);

        if (happy < 33)
        {
            PlayMusicFadeIn(17, 1f);
        }
        else if (happy < 66)
        {
            PlayMusicFadeIn(18, 1f);
        }
        else
        {
            PlayMusicFadeIn(19, 1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once on the frame the P key is released, not while it is held.
        if (Input.GetKeyUp(KeyCode.P))
        {
            SingleGroupFadeIn(Themes.Bored_Theme_1, 2);
        }
    }
}
