// Plain stand-in for Unity's rendering types (renderers, materials, textures, sprites, projectors), so the
// game's scripts build and run on .NET. Nothing is drawn: the objects hold what the scripts give them.
namespace UnityEngine.Rendering
{
	public enum ReflectionProbeUsage { Off, BlendProbes }
}

namespace UnityEngine
{
	public enum MotionVectorGenerationMode { Object = 1 }

	public class Material : Object
	{
		internal Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }

		// Only the main colour is known for these blank materials.
		public bool HasProperty(string name)
		{
			return name == "_Color";
		}
	}

	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		bool ownFirst;

		// Like Unity, reading material gives this renderer its own copy of the first material.
		public Material material
		{
			get
			{
				if (shared.Length == 0 || shared[0] == null)
					return null;
				if (!ownFirst)
				{
					shared[0] = new Material(shared[0]) { name = shared[0].name + " (Instance)" };
					ownFirst = true;
				}
				return shared[0];
			}
			set
			{
				if (shared.Length == 0)
					shared = new Material[1];
				shared[0] = value;
				ownFirst = false;
			}
		}

		// The array is copied both ways, as in Unity.
		public Material[] materials
		{
			get { return (Material[])shared.Clone(); }
			set { shared = (Material[])value.Clone(); ownFirst = false; }
		}

		public bool receiveShadows { get; set; } = true;
		public MotionVectorGenerationMode motionVectorGenerationMode { get; set; }
		public Rendering.ReflectionProbeUsage reflectionProbeUsage { get; set; } = Rendering.ReflectionProbeUsage.BlendProbes;
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
		public bool autodestruct { get; set; }
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		internal Texture2D() : this(1, 1) { }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// There is no frame buffer to read from, and nothing to upload to.
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}

	public class Projector : Behaviour
	{
		public float nearClipPlane { get; set; } = 0.1f;
		public float farClipPlane { get; set; } = 100f;
		public float fieldOfView { get; set; } = 60f;
		public float aspectRatio { get; set; } = 1f;
		public int ignoreLayers { get; set; }
		public Material material { get; set; }
	}
}
