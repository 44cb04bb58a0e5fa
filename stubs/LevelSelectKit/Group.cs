// Stands in for the level-select kit's Group behind Draw Lines (the kit's code is not in src/):
// marks an object holding one group of levels.
using UnityEngine;

public class Group : MonoBehaviour
{
}
