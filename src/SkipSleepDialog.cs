using UnityEngine;

/// <summary>
/// Sits on the main scene's skip-sleep dialog; EnergyController keeps a reference, and
/// MainSceneManager opens and closes the dialog object.
/// </summary>
public class SkipSleepDialog : MonoBehaviour
{
}
