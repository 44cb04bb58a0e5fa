/*
 * Slides this object back and forth along x between two bounds at speed units per second, and
 * freezes while stopped, paused or after game over.
 */
using UnityEngine;

public class moveLeftRight : MonoBehaviour {

    public Camera GlavnaKamera;

    private float currentValue = 0f;

    private float maxValue = 3.5f;

    private float minValue = -3.5f;

    private int direction = 1;

    public float speed = 1f;

    private bool move = true;

    void OnEnable()
    {
        // The bounds come from the world x of the screen's bottom-left corner at the camera's z,
        // plus one, with minValue mirroring it.
        maxValue = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, GlavnaKamera.transform.position.z)).x;
        maxValue++;
        minValue = -maxValue;
    }

    
    // Update is called once per frame
    void Update()
    {
        if (!move || TowerHolder.pauseGame || TowerHolder.gameOver)
            return;

        currentValue += Time.deltaTime * direction * speed;
        if (currentValue >= maxValue)
        {
            direction *= -1;
            currentValue = maxValue;
        }
        else if (currentValue <= minValue)
        {
            direction *= -1;
            currentValue = minValue;
        }

        transform.position = new Vector3(currentValue, transform.position.y, transform.position.z);
    }

    public void StopMoving()
    {
        move = false;
        CancelInvoke("ContinueMoving");
        // Cancelling first means repeated calls restart the half-second wait instead of stacking
        // resumes.
        Invoke("ContinueMoving", 0.5f);
    }

    public void ContinueMoving()
    {
        move = true;
    }

    public void IncreaseSpeed()
    {
        speed++;
    }
}
