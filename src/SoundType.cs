// Food shop sounds: the values are indices into SoundController.allSounds.
public static class SoundType
{
    public const int close = 0;
    public const int reject = 1;
    public const int locked = 1;
    public const int up = 2;
    public const int cashout = 5;
    public const int closeDrawer = 5;
}
