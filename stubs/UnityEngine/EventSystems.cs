// Stand-in for the Unity engine's UI event system: EventSystem.current tells whether the pointer is over a UI
// element, which the host sets.
namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		static EventSystem instance = new EventSystem();

		// Host: whether the pointer (mouse or any touch) is over a UI element.
		public bool pointerOverUI;

		public static EventSystem current { get { return instance; } }

		internal static void Reset() { instance = new EventSystem(); }

		public bool IsPointerOverGameObject() { return pointerOverUI; }
		public bool IsPointerOverGameObject(int pointerId) { return pointerOverUI; }
	}
}
