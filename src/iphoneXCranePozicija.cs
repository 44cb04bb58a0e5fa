using UnityEngine;

// Aktivira se na iphonex
public class iphoneXCranePozicija : MonoBehaviour
{

   
    /// <summary>
    /// Start is empty, so attaching this component has no effect at runtime.
    /// </summary>
    void Start () {
    }
	
	
	
}
