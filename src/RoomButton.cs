using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A room's button on the HUD; its bar shows that room's need, 0 to 100.
/// </summary>
public class RoomButton : MonoBehaviour
{
    public Image progressBar;

    public void SetProgress(float progress)
    {
        progressBar.fillAmount = progress / 100f;
    }
}
