// Stand-in for the Unity engine's rendering types: Bounds, Sprite, Renderer, SpriteRenderer, TrailRenderer and
// ParticleSystem. Nothing is drawn; they hold their state and give bounds.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		// The world box around a local box (offset, size) of a transform: scaled, rotated and moved with it.
		internal static Bounds Box(Transform t, Vector2 offset, Vector2 size)
		{
			Quaternion r = t.rotation;
			Vector3 s = t.lossyScale;
			Vector3 ax = r * new Vector3(size.x * Mathf.Abs(s.x) / 2f, 0f, 0f);
			Vector3 ay = r * new Vector3(0f, size.y * Mathf.Abs(s.y) / 2f, 0f);
			var b = new Bounds();
			b.center = t.position + r * new Vector3(offset.x * s.x, offset.y * s.y, 0f);
			b.extents = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y), 0f);
			return b;
		}

		public override string ToString() { return "Center: " + center + ", Extents: " + extents; }
	}

	// A blank, named placeholder with a size in world units (pivot at the centre).
	public class Sprite : Object
	{
		internal Vector2 size = Vector2.one;

		public static Sprite Blank(string name, float width = 1f, float height = 1f)
		{
			return new Sprite { name = name, size = new Vector2(width, height) };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		public override Bounds bounds { get { return sprite == null ? base.bounds : Bounds.Box(transform, Vector2.zero, sprite.size); } }
	}

	public class TrailRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public bool enableEmission = true;
	}
}
