/*
 * Holds help text for the inspector; its context-menu entry sets Locked back to false.
 */
using UnityEngine;

public class CFX_InspectorHelp : MonoBehaviour 
{
	public bool Locked;
	public string Title;
	public string HelpText;
	public int MsgType;
	
	[ContextMenu("Unlock editing")]
	void Unlock()
	{
		Locked = false;
	}
}
