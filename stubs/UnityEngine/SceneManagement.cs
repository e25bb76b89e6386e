// Stand-in for the Unity engine's UnityEngine.SceneManagement namespace: the scripts import it and load their
// scenes through Application, so it only has to exist.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
