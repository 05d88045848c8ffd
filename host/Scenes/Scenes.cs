// One builder per scene name the game loads. Each builds what a scene file would hold, then
// Blanks fills what it leaves unset.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		Register(Start.FirstScene, Splash);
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

	static void Splash()
	{
		Make("Splashscreen", null, typeof(Splashscreen));
	}
}
