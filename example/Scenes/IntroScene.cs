// Scene builder for Intro (build index 0): the logos animation with its sound and its end event, the skip by click
// or touch, the networking credit that IntroTranslate translates, and the loading overlay that lives on across scenes.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class IntroScene
	{
		public static void Build()
		{
			MainCamera();
			Overlay();

			// The intro animation calls PlayIntroSoundEffect, then LoadMenu at its end.
			GameObject logos = Obj("Logos");
			Set(logos.AddComponent<Intro>(), "introSound", logos.AddComponent<AudioSource>());
			logos.AddComponent<Animator>().AddClip("Logos", 4, (0.5f, "PlayIntroSoundEffect"), (4f, "LoadMenu"));
			logos.AddComponent<IntroTranslate>();

			// SkipIntro shows the canvas and plays the logos.
			GameObject canvas = Obj("Canvas", null, false);
			Txt("Text", canvas.transform, "GAME NETWORKING SUPPORTED BY");
			SkipIntro skip = Obj("SkipIntro").AddComponent<SkipIntro>();
			Set(skip, "canvas", canvas);
			Set(skip, "animator", logos);
		}

		// The loading overlay, built once: it keeps itself alive across scene loads.
		public static void Overlay()
		{
			if (GameObject.Find("LoadingScreen") != null) return;
			GameObject ls = Obj("LoadingScreen");
			ls.AddComponent<Canvas>();
			LoadingScreen s = ls.AddComponent<LoadingScreen>();
			s.image = Obj("LoadingImage", ls.transform);
			s.image.AddComponent<Image>();
			s.text = Txt("LoadingText", ls.transform, "LOADING").gameObject;
			s.text2 = Txt("LoadingText2", ls.transform, "LOADING").gameObject;
			Obj("Loader", ls.transform).AddComponent<HideLoader>();
		}

		internal static void MainCamera()
		{
			GameObject cam = Obj("Main Camera");
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>();
		}

		internal static GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.SetActive(active);
			return go;
		}

		internal static Text Txt(string name, Transform parent, string text = "")
		{
			Text t = Obj(name, parent).AddComponent<Text>();
			t.text = text;
			return t;
		}

		// A serialized private field, as the Inspector sets it.
		internal static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}
	}
}
