/*
 * Opens one of two fixed Twitter profile pages in the system browser, one per public method.
 */
using UnityEngine;

public class OpenWWW : MonoBehaviour {

	public void OpenGGtwitter()
	{
		Application.OpenURL("https://twitter.com/studio_handle");
	}

	public void OpenMytwitter()
	{
		Application.OpenURL("https://twitter.com/developer_handle");
	}

	
}
