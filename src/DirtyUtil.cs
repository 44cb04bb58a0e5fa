/*
 * Offers a static scene-dirty hook whose body does nothing when called.
 */
using UnityEngine;

public class DirtyUtil
{
    public static void MarkSceneDirty()
    {
    }
}
