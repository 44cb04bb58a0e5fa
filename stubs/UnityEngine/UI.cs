// Stands in for Unity's UI (UnityEngine.UI) and the Canvas types beside it: the components hold what the
// game sets (text, font, sprite, fill, colour, alpha, spacing) so it can be read back; nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	/// <summary>
	/// Each component keeps only the fields the game reads or writes, with Unity's default values;
	/// no layout, raycast or rendering happens.
	/// </summary>
	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	[System.Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
		public Font font;
	}

	public class Image : MaskableGraphic
	{
		Sprite overrideSprite0;
		float fillAmount0 = 1f;

		public Sprite sprite;
		public Sprite overrideSprite { get { return overrideSprite0 != null ? overrideSprite0 : sprite; } set { overrideSprite0 = value; } }
		public float fillAmount { get { return fillAmount0; } set { fillAmount0 = Mathf.Clamp01(value); } }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		[System.Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}

	public class Slider : Selectable
	{
		public float value;
	}

	public class InputField : Selectable
	{
		public string text = "";
		public Graphic placeholder;

		/// <summary>
		/// The body is empty in this stub; in Unity this call focuses the field so typing goes to
		/// it.
		/// </summary>
		public void ActivateInputField() { }
	}

	public class ScrollRect : UIBehaviour
	{
		public float verticalNormalizedPosition;
	}

	public abstract class LayoutGroup : UIBehaviour
	{
		public RectOffset padding = new RectOffset();
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing;
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class Shadow : UIBehaviour
	{
		public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance = new Vector2(1f, -1f);
	}

	public class Outline : Shadow { }
}
