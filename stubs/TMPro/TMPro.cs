// Plain stand-in for TextMesh Pro (TMPro), so the game's scripts build and run on .NET.
// The text components only hold what the scripts set; nothing is drawn.
using UnityEngine;

namespace TMPro
{
	public abstract class TMP_Asset : ScriptableObject
	{
	}

	public class TMP_FontAsset : TMP_Asset
	{
	}

	public abstract class TMP_Text : UnityEngine.UI.MaskableGraphic
	{
		public string text { get; set; } = "";
		public TMP_FontAsset font { get; set; }
		public float fontSize { get; set; } = 36f;
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}
}
