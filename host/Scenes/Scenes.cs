// One builder per scene name the game loads. Each builds what a scene file would hold, then
// Blanks fills what it leaves unset.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		Register(Start.FirstScene, Splash);
		RegisterLevels();
		Register("MainMenu", MainMenuScene);
	}

	static void Register(string name, Action builder)
	{
		Engine.RegisterScene(name, () =>
		{
			HashSet<GameObject> before = new HashSet<GameObject>(Engine.AllObjects());
			builder();
			Blanks.Fill(before);
		});
	}

	/// <summary>A new object under a parent, with the given components.</summary>
	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>A new object under a parent holding one component, which is returned.</summary>
	static T Add<T>(string name, Transform parent) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	/// <summary>A clip with a length, for the scripts that schedule by a clip's length.</summary>
	static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	/// <summary>A button whose click calls the handler, as the scene's OnClick list would.</summary>
	static Button Button(string name, Transform parent, params UnityAction[] onClick)
	{
		Button b = Add<Button>(name, parent);
		foreach (UnityAction a in onClick) b.onClick.AddListener(a);
		return b;
	}

	/// <summary>A button that also shows or hides panels, where the code leaves that to the scene.</summary>
	static UnityAction Activate(GameObject panel, bool active)
	{
		return () => panel.SetActive(active);
	}

	/// <summary>The managers that keep themselves across scenes; a later copy destroys itself.</summary>
	static void Managers()
	{
		Make("DatabaseManager", null, typeof(DatabaseManager));
		Make("SocialManager", null, typeof(SocialManager), typeof(SocialAll));
	}

	static void Splash()
	{
		Make("Splashscreen", null, typeof(Splashscreen));
	}
}
