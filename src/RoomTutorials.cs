using UnityEngine;

/// <summary>
/// The main scene's hand pointers for the swing, shower, toilet and bedroom, on the
/// "MainRoomTutorials" object; MainSceneManager turns them on with "on".
/// </summary>
public class RoomTutorials : MonoBehaviour
{
    public static RoomTutorials _instance;

    public GameObject swingHandPointer;
    public GameObject showerHandPointer;
    public GameObject toiletHandPointer;
    public GameObject bedroomHandPointer;

    void Awake()
    {
        _instance = this;
    }

    public void TurnOffHandPointers()
    {
        swingHandPointer.SetActive(false);
        showerHandPointer.SetActive(false);
        toiletHandPointer.SetActive(false);
        bedroomHandPointer.SetActive(false);
    }

    public void SwingHandPointer(string arg)
    {
        swingHandPointer.SetActive(arg == "on");
    }

    public void ShowerHandPointer(string arg)
    {
        showerHandPointer.SetActive(arg == "on");
    }

    public void ToiletHandPointer(string arg)
    {
        toiletHandPointer.SetActive(arg == "on");
    }

    public void BedroomHandPointer(string arg)
    {
        bedroomHandPointer.SetActive(arg == "on");
    }
}
