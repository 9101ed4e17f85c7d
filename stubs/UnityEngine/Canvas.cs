// Plain stand-in for Unity's Canvas (UnityEngine UI module core), so the game's scripts build and run on .NET.
// It only holds its settings; nothing is drawn.
namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float planeDistance { get; set; } = 100f;
	}
}
