/*
 * Animates four room buttons' progress toward per-room energy totals. Each room has a target
 * total, raised by its own public method, and a displayed value that Update moves toward the
 * target by a fixed step each frame, passing each new value to that room's RoomButton. Start sets
 * every displayed value to 5, so the first frames step down to the initial targets of 1.
 */
using UnityEngine;

public class EnergyControllerTutorial : MonoBehaviour
{
    public RoomButton livingRoomButton;
    public RoomButton kitchenButton;
    public RoomButton sleepingRoomButton;
    public RoomButton toiletRoomButton;

    private int livingRoomEnergy = 1;
    private int kitchenRoomEnergy = 1;
    private int toiletRoomEnergy = 1;
    /// <summary>
    /// Only the sleeping room's target is a float, so AddSleepingEnergy can add fractional amounts.
    /// </summary>
    private float sleepingRoomEnergy = 1f;

    private float currentLivingRoomEnergy = -1f;
    private float currentKitchenRoomEnergy = -1f;
    private float currentSleepingRoomEnergy = -1f;
    private float currentToiletRoomEnergy = -1f;

    /// <summary>
    /// Maximum change per frame, not scaled by frame time; from 5 toward 1 the display goes 5, 3, 1
    /// over two frames.
    /// </summary>
    private float lerpSpeed = 2f;

    // Start is called before the first frame update
    void Start()
    {
        currentLivingRoomEnergy = 5f;
        currentKitchenRoomEnergy = 5f;
        currentToiletRoomEnergy = 5f;
        currentSleepingRoomEnergy = 5f;
    }

    // Update is called once per frame
    void Update()
    {
        // The 0.01 tolerance stops calling SetProgress once the display has reached its target.
        if (Mathf.Abs(currentLivingRoomEnergy - livingRoomEnergy) > 0.01f)
        {
            currentLivingRoomEnergy = Mathf.MoveTowards(currentLivingRoomEnergy, livingRoomEnergy, lerpSpeed);
            livingRoomButton.SetProgress(currentLivingRoomEnergy);
        }

        if (Mathf.Abs(currentKitchenRoomEnergy - kitchenRoomEnergy) > 0.01f)
        {
            currentKitchenRoomEnergy = Mathf.MoveTowards(currentKitchenRoomEnergy, kitchenRoomEnergy, lerpSpeed);
            kitchenButton.SetProgress(currentKitchenRoomEnergy);
        }

        if (Mathf.Abs(currentToiletRoomEnergy - toiletRoomEnergy) > 0.01f)
        {
            currentToiletRoomEnergy = Mathf.MoveTowards(currentToiletRoomEnergy, toiletRoomEnergy, lerpSpeed);
            toiletRoomButton.SetProgress(currentToiletRoomEnergy);
        }

        if (Mathf.Abs(currentSleepingRoomEnergy - sleepingRoomEnergy) > 0.01f)
        {
            currentSleepingRoomEnergy = Mathf.MoveTowards(currentSleepingRoomEnergy, sleepingRoomEnergy, lerpSpeed);
            sleepingRoomButton.SetProgress(currentSleepingRoomEnergy);
        }
    }

    public void AddEnergyLivingRoom(int en)
    {
        livingRoomEnergy += en;
        // Only the displayed value is capped at 100 here; the target keeps the full sum, so later
        // frames move the display toward it again.
        if (currentLivingRoomEnergy >= 100)
        {
            currentLivingRoomEnergy = 100;
        }
    }

    public void AddKitchenEnergy(int en)
    {
        kitchenRoomEnergy += en;
        if (currentKitchenRoomEnergy >= 100)
        {
            currentKitchenRoomEnergy = 100;
        }
    }

    public void FinishedPeeing(int en)
    {
        toiletRoomEnergy += en;
        if (currentToiletRoomEnergy >= 100)
        {
            currentToiletRoomEnergy = 100;
        }
    }

    public void AddSleepingEnergy(float en)
    {
        sleepingRoomEnergy += en;
        if (currentSleepingRoomEnergy >= 100)
        {
            currentSleepingRoomEnergy = 100;
        }
    }
}
