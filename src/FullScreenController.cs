using UnityEngine;

/// <summary>
/// Keeps at most one full screen active and mutes all sounds while one is showing.
/// </summary>
public class FullScreenController : MonoBehaviour
{
    public GameObject[] fullScreens;

    // Indices into fullScreens.
    public enum screenMode
    {
        foodRoom = 0,
        miniGame = 1,
        shopScreen = 2
    }

    public MainSceneManager mainManager;
    // Use this for initialization
    void Start()
    {

    }

    public void TurnOnScreen(int screen)
    {
        SoundController.soundController.MuteAllSounds("mute");

        if (GameObject.Find("MainRoomTutorials") != null)
        {
            mainManager.StopTutorialCoroutines();
            RoomTutorials._instance.TurnOffHandPointers();


        }

        mainManager.TurnOffMainBubbles();

        for (int i = 0; i < fullScreens.Length; i++)
        {
            if (i != screen && fullScreens[i] != null)
            {
                fullScreens[i].SetActive(false);
            }

        }
        // The others are turned off before the target is activated, so the screen being left
        // clears Constants.fullScreenActive before the new one sets it. fullScreens[screen] is not
        // null-checked, unlike the other entries.
        fullScreens[screen].SetActive(true);
    }

    public void TurnOffScreens()
    {
        SoundController.soundController.MuteAllSounds("unmute");
        for (int i = 0; i < fullScreens.Length; i++)
        {
            if (fullScreens[i] != null)
            {
                fullScreens[i].SetActive(false);
            }
        }
    }
}
