/*
 * While this object is active, topCanvas is hidden, the game timer is paused and
 * GameManager.isRunning is false; disabling restores all three.
 */
using UnityEngine;

public class YesButtonReward : MonoBehaviour
{
    public GameObject topCanvas;
    public GameManager game;

    void OnEnable()
    {
        topCanvas.SetActive(false);

        game.timer.Pause();
        GameManager.isRunning = false;
    }

    void OnDisable()
    {
        topCanvas.SetActive(true);

        game.timer.Resume();
        GameManager.isRunning = true;
    }

}
