/*
 * Shows one 2D room panel from rooms2D by index. ChangeRoom deactivates every non-null entry
 * before activating the chosen one, while TurnOnKitchen activates its index without hiding the
 * others.
 */
using UnityEngine;

public class HUDScreenController : MonoBehaviour
{

    public GameObject[] rooms2D;

    void TurnOnRoom(int room)
    {

        TurnOffAllRooms();
        rooms2D[room].SetActive(true);
    }

    public void ChangeRoom(int room)
    {
        TurnOnRoom(room);
    }

    void TurnOffAllRooms()
    {
        for (int i = 0; i < rooms2D.Length; i++)
        {
            if (rooms2D[i] != null)
            {
                rooms2D[i].SetActive(false);
            }
        }
    }

    public void TurnOffAll()
    {
        TurnOffAllRooms();
    }

    public void TurnOnKitchen(int room)
    {
        rooms2D[room].SetActive(true);
    }
}
