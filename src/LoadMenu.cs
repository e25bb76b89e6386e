/*
 * Loads the Menu scene whenever something invokes Menu on this object.
 */
using UnityEngine;

public class LoadMenu : MonoBehaviour {

	void Menu()
	{
		Application.LoadLevel("Menu");
	}
}
