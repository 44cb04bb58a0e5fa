// Replaces the community NicerOutline UI effect: a component on a UI Text holding the outline colour.
// Nothing is drawn here, so it only keeps the colour it is given.
using UnityEngine;

public class NicerOutline : MonoBehaviour
{
	public Color effectColor;
}
