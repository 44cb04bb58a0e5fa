// Stands in for the level-select kit's TableLevel behind Draw Lines (the kit's code is not in src/):
// one level of the table, and the level chosen to play.
using UnityEngine;

public class TableLevel : MonoBehaviour
{
	public static TableLevel selectedLevel;

	public bool isLocked;
	public int ID;
}
