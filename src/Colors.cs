/*
 * Shared colors kept as public static fields, so callers can overwrite them.
 */
using UnityEngine;

public class Colors
{

    public static Color greenColor = Color.green;
    public static Color whiteColor = Color.white;
    public static Color yellowColor = Color.yellow;
    /// <summary>
    /// Each channel is 255 divided by 255f, giving 1 and an opaque red.
    /// </summary>
    public static Color redColor = new Color(255, 0, 0, 255) / 255f;
    public static Color cyanColor = new Color(0, 255, 255, 255) / 255f;

}
