using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public Transform camTransform;
	
	// Amplitude of the shake. A larger value shakes the camera harder.
	public float shakeVrednost = 0.7f;

	Vector3 originalPos;

	/// <summary>
	/// The start position is saved on enable and restored on disable, so the shake leaves the
	/// camera where it started.
	/// </summary>
	void OnEnable()
	{
		originalPos = camTransform.position;
       
	}

	void OnDisable()
	{
		camTransform.position = originalPos;
       
	}

	void Update()
	{      
			// Each frame adds a random offset no longer than shakeVrednost.
			camTransform.position = originalPos + Random.insideUnitSphere * shakeVrednost;
          
	}
}
