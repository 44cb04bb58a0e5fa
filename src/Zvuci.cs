/// <summary>
/// Music and effects volumes, as AudioNovi last loaded them from PlayerPrefs.
/// </summary>
public static class Zvuci
{
    public static float MusicVolume = 1f;
    public static float EffectsVolume = 1f;
}
