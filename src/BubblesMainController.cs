using UnityEngine;

/// <summary>
/// Sits on the main mood bubble; MainSceneManager keeps a reference but drives the bubble object itself.
/// </summary>
public class BubblesMainController : MonoBehaviour
{
}
