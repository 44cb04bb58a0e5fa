/*
 * Exposes the latest awakened instance statically, and spawns the effect prefab as a child at its
 * position.
 */
using UnityEngine;

public class InstantiateFoodEffect : MonoBehaviour
{
    public static InstantiateFoodEffect _instance;

    public GameObject effect;

    private void Awake()
    {
        _instance = this;
    }

    public void InstantiateEffect()
    {
        Instantiate(effect, gameObject.transform.position, Quaternion.identity, transform);
    }
}
