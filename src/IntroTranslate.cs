/*
 * Picks a display language on first run and, every frame, replaces the object named Text's caption
 * for Russian or Portuguese.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroTranslate : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
		// Runs only when no language is saved yet. A system language other than these three leaves
		// the preference empty.
		if(PlayerPrefs.GetString("Language") == string.Empty)
		{
			if(Application.systemLanguage == SystemLanguage.English)
			{
				PlayerPrefs.SetString("Language", "English");
			}
			
			if(Application.systemLanguage == SystemLanguage.Russian)
			{
				PlayerPrefs.SetString("Language", "Russian");
			}
			
			if(Application.systemLanguage == SystemLanguage.Portuguese)
			{
				PlayerPrefs.SetString("Language", "Portuguese");
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// English and unset languages leave the Text caption as authored in the scene.
		if(PlayerPrefs.GetString("Language") == "Russian")
		{
			if(GameObject.Find ("Text") != null)
			{
				GameObject.Find ("Text").GetComponent<Text>().text = "ПОДДЕРЖКА СЕТЕВЫХ ФУНКЦИЙ ПРЕДОСТАВЛЕНА";
			}
		}
		else if(PlayerPrefs.GetString("Language") == "Portuguese")
		{
			if(GameObject.Find ("Text") != null)
			{
				GameObject.Find ("Text").GetComponent<Text>().text = "GAME NETWORKING APOIADA POR";
			}
		}
	}
}
