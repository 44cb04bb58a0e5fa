using UnityEngine;

/// <summary>
/// Moves this object toward a point that is height above and distance in front of the target in its
/// local space, only while none of the listed pet activities is running.
/// </summary>
public class SmoothFollow2 : MonoBehaviour
{
	
	// The target we are following
	public Transform target;
	
	public bool smoothRotation = false;
	// The distance in the x-z plane to the target
	public float distance = 3.0f;
	// the height we want the camera to be above the target
	public float height = 3.0f;
	public float damping = 5.0f;
	// The rotation damping
	public float rotationDamping = 10.0f;

   

    void Update()
	{


		if (Constants.uKuciciJe == false &&
            Constants.poceoIdleZaJedenje == false &&
            Constants.poceoDressUp == false &&
            Constants.poceoIdleZaTusiranje == false &&
            Constants.poceloLjuljanje == false &&
            Constants.poceoIdleZaWC == false)
        {

            // The offset is applied in the target's local space, so it turns and scales with the
            // target.
            Vector3 wantedPosition = target.TransformPoint(0, height, distance);

            // Lerping by deltaTime * damping gives a frame-rate-dependent ease; damping of 5
            // covers about 5% per frame at 100 fps.
            transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);


            if (smoothRotation)
            {
                Quaternion wantedRotation = target.rotation;

                transform.rotation = Quaternion.Lerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
            }

           

        }
        
    }
}
