// Stands in for Unity's assets and scene components that only hold state here: Texture, Texture2D,
// Sprite, Material, Renderer/MeshRenderer/SpriteRenderer, BoxCollider, Camera and Canvas.
namespace UnityEngine
{
	public abstract class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Reads the size from a PNG header; other bytes give Unity's 8x8 placeholder.
		public bool LoadImage(byte[] data)
		{
			byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			bool ok = data != null && data.Length >= 24;
			for (int i = 0; ok && i < png.Length; i++) ok = data[i] == png[i];
			width = ok ? BigEndian(data, 16) : 8;
			height = ok ? BigEndian(data, 20) : 8;
			return ok;
		}

		static int BigEndian(byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
	}

	public sealed class Sprite : Object
	{
		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
	}

	public sealed class Material : Object
	{
		internal Material() { }

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		[SerializeField] Material m_Material;
		bool ownMaterial;

		// Like Unity, the first read gives this renderer its own copy of the material.
		public Material material
		{
			get
			{
				if (!ownMaterial) m_Material = m_Material == null ? new Material() : Instantiate(m_Material);
				ownMaterial = true;
				return m_Material;
			}
			set { m_Material = value; ownMaterial = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] Color m_Color = Color.white;

		public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
		public Color color { get => m_Color; set => m_Color = value; }
	}

	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled { get => m_Enabled; set => m_Enabled = value; }
	}

	public sealed class BoxCollider : Collider { }

	public sealed class Camera : Behaviour { }

	public sealed class Canvas : Behaviour { }
}
