// Stands in for Unity's UnityEngine.EventSystems: UIBehaviour, the base of the UI components.
// Nothing else of the event system is used by the game.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}
