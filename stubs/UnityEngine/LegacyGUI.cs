// Plain stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUIText, Font), so the game's scripts build
// and run on .NET. Nothing calls OnGUI here and nothing is drawn: buttons are never pressed and fields give
// back their text.
namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, BoldAndItalic = 3 }

	public enum TextAnchor { MiddleCenter = 4 }

	public class Font : Object
	{
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; } = new GUIStyleState();
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static bool Button(Rect position, string text) { return false; }
		public static string TextField(Rect position, string text) { return text; }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUIText : GUIElement
	{
		public string text { get; set; }
	}
}
