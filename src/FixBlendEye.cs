/*
 * Each frame, after Update, keeps the weight of blend shape 1 on this object's SkinnedMeshRenderer
 * between 0 and 99.9.
 */
using UnityEngine;

public class FixBlendEye : MonoBehaviour
{
    private SkinnedMeshRenderer skinMesh;

    // Use this for initialization
    void Start()
    {
        skinMesh = GetComponent<SkinnedMeshRenderer>();
    }

    void LateUpdate()
    {
        if (skinMesh.GetBlendShapeWeight(1) > 100.0f)
        {
            skinMesh.SetBlendShapeWeight(1, 99.9f);
        }

        if (skinMesh.GetBlendShapeWeight(1) < 0f)
        {
            skinMesh.SetBlendShapeWeight(1, 0);
        }
    }
}
