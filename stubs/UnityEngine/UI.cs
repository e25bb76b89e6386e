// Stand-in for the Unity engine's UI: Canvas, RenderMode, RectTransform and the UnityEngine.UI graphics Text and
// Image. Nothing is drawn; they hold their state.
namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;
	}

	// Added to a GameObject, it takes the place of its Transform, as in Unity.
	public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}
}
