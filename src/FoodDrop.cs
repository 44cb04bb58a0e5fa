/*
 * Launches food on a ballistic arc toward the object named "PozicijaNaKojojPadaHrana", and
 * destroys it when it touches "BowlCollider". Start finds the target, freezes rotation and calls
 * Launch. Launch sets gravity and applies the initial velocity from CalculateLaunchData.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class FoodDrop : MonoBehaviour
{
    private Rigidbody food;
    private Transform target;
    /// <summary>
    /// Height the arc rises above its start before falling.
    /// </summary>
    private float h = 0.1f;
    private float gravity = -3.0f;

    // Use this for initialization
    void Start()
    {
        target = GameObject.Find("PozicijaNaKojojPadaHrana").transform;

        food = gameObject.GetComponent<Rigidbody>();
        food.constraints = RigidbodyConstraints.FreezeRotation;

        Launch();
    }

    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.name == "BowlCollider")
            Destroy(gameObject);
    }

    private void Launch ()
    {
        // Sets Physics.gravity for the whole scene, not just this body.
        Physics.gravity = Vector3.up * gravity;
        food.useGravity = true;
        food.velocity = CalculateLaunchData().initialVelocity;
    }

    private LaunchData CalculateLaunchData()
    {
        float displacementY = target.position.y - food.position.y;
        Vector3 displacementXZ = new Vector3(target.position.x - food.position.x, 0, target.position.z - food.position.z);

        // Time rising to the peak plus time falling from it. With gravity -3 and h 0.1, the rise
        // takes sqrt(0.2 / 3), about 0.26 seconds. The target must lie below the start plus h, or
        // the second square root gets a negative argument and returns NaN.
        float time = Mathf.Sqrt(-2 * h / gravity) + Mathf.Sqrt(2 * (displacementY - h) / gravity);
        // The vertical speed that climbs exactly h is sqrt(0.6), about 0.77 per second. The
        // horizontal speed covers the XZ gap in the total time.
        Vector3 velocityY = Vector3.up * Mathf.Sqrt(-2 * gravity * h);
        Vector3 velocityXZ = displacementXZ / time;

        return new LaunchData(velocityXZ + velocityY * -Mathf.Sign(gravity), time);
    }

    private void DrawPath ()
    {
        LaunchData launchData = CalculateLaunchData();
        Vector3 previousDrawPoint = food.position;

        int resolution = 30;
        for (int i = 1; i <= resolution; i++)
        {
            // Samples 30 points of the predicted path from the same velocity and gravity, and
            // draws green debug lines between them.
            float simulationTime = i / (float)resolution * launchData.timeToTarget;
            Vector3 displacement = launchData.initialVelocity * simulationTime + Vector3.up * gravity * simulationTime * simulationTime / 2f;
            Vector3 drawPoint = food.position + displacement;
            Debug.DrawLine(previousDrawPoint, drawPoint, Color.green);
            previousDrawPoint = drawPoint;
        }
    }

    struct LaunchData
    {
        public readonly Vector3 initialVelocity;
        public readonly float timeToTarget;

        public LaunchData(Vector3 initialVelocity, float timeToTarget)
        {
            this.initialVelocity = initialVelocity;
            this.timeToTarget = timeToTarget;
        }
    }
}
