// Plain stand-in for Unity's UI module (UnityEngine.UI), so the game's scripts build and run on .NET.
// The components only hold the values the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour
	{
		public Color color { get; set; } = Color.white;

		// A UI graphic lives on a RectTransform (Unity adds one with the graphic); here it is made on first use.
		public RectTransform rectTransform { get { return (RectTransform)gameObject.AddComponent(typeof(RectTransform)); } }

		// Nothing is drawn, so the fade ends at once.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			Color c = color;
			c.a = alpha;
			color = c;
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public int resizeTextMaxSize { get; set; } = 40;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Selectable : UnityEngine.EventSystems.UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
	}

	public class InputField : Selectable
	{
		public string text { get; set; } = "";

		// No keyboard here: a field never has the focus.
		public bool isFocused { get { return false; } }
	}

	public class ScrollRect : UnityEngine.EventSystems.UIBehaviour
	{
		public float elasticity { get; set; } = 0.1f;
	}

	public class CanvasScaler : UnityEngine.EventSystems.UIBehaviour
	{
		public enum ScaleMode { ScaleWithScreenSize = 1 }

		public enum ScreenMatchMode { MatchWidthOrHeight }

		public ScaleMode uiScaleMode { get; set; }
		public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
		public ScreenMatchMode screenMatchMode { get; set; }
		public float matchWidthOrHeight { get; set; }
	}
}
