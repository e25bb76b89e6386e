using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

	public GameObject image;
	public GameObject text;
	public GameObject text2;
		
	/// <summary>
	/// OnGUI can run several times per frame, so every run re-binds the canvas to the current main
	/// camera and re-hides the overlay, except while the level load that ShowLS announced is pending.
	/// </summary>
	void OnGUI() {
		GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		GetComponent<Canvas>().worldCamera = Camera.main;

		if(!Application.isLoadingLevel) {
		image.GetComponent<Image>().enabled = false;	
		text.GetComponent<Text>().enabled = false;	
		text2.GetComponent<Text>().enabled = false;	
		}
		// Keeps the overlay across scene loads, so Intro can find it when it calls ShowLS.
		DontDestroyOnLoad(transform.gameObject);
	}

	public void ShowLS ()
	{
		// With an unset or unknown language the text is left as it is, but the overlay is still
		// shown.
		if(PlayerPrefs.GetString("Language") == "English")
		{
			text.GetComponent<Text>().text = "LOADING";
			text2.GetComponent<Text>().text = "LOADING";
		}
		else if(PlayerPrefs.GetString("Language") == "Portuguese")
		{
			text.GetComponent<Text>().text = "CARREGANDO";
			text2.GetComponent<Text>().text = "CARREGANDO";
		}
		else if(PlayerPrefs.GetString("Language") == "Russian")
		{
			text.GetComponent<Text>().text = "ЗАГРУЗКА";
			text2.GetComponent<Text>().text = "ЗАГРУЗКА";
		}
		image.GetComponent<Image>().enabled = true;	
		text.GetComponent<Text>().enabled = true;	
		text2.GetComponent<Text>().enabled = true;	
	}


}
