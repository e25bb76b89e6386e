// Stand-in for the Unity engine's SceneManager, over Application's scene loading.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Application.loadedLevelName, buildIndex = Application.loadedLevel };
		}

		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
		public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
	}
}
