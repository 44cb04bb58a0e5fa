/*
 * Empty marker component; DisallowMultipleComponent lets each GameObject hold at most one.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class AdMob : MonoBehaviour
{

}
