// Interface sounds: the values are indices into SoundController.allSounds.
public static class interfeceSound
{
    public const int chime2 = 8;
}
