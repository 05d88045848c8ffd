// The start: registers a builder for each scene the game loads, loads the first scene, and runs
// the commands read from standard input (see README.md).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Start.Boot();
		Start.Run(Console.In);
	}
}

public static class Start
{
	public const string FirstScene = "Splashscreen";

	/// <summary>A fresh engine with every scene registered and the first scene loaded.</summary>
	public static void Boot()
	{
		Engine.Reset();
		Singleton.Instance = null;
		Scenes.RegisterAll();
		Engine.LoadScene(FirstScene);
	}

	public static void Run(TextReader input)
	{
		string line;
		while (!Engine.quitRequested && (line = input.ReadLine()) != null)
			if (!Execute(line)) break;
	}

	/// <summary>Runs one command; false ends the session.</summary>
	public static bool Execute(string line)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0 || parts[0].StartsWith("#")) return true;
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch (parts[0])
		{
		case "wait":
			Engine.Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "click":
			Click(arg);
			break;
		case "key":
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
			Engine.Frame();
			break;
		case "swipe":
			EasyTouch.Swipe((EasyTouch.SwipeType)Enum.Parse(typeof(EasyTouch.SwipeType), arg, true));
			Engine.Frame();
			break;
		case "show":
			Show.Scene(Console.Out);
			break;
		case "prefs":
			foreach (var p in PlayerPrefs.All()) Console.WriteLine(p.Key + " = " + p.Value);
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("unknown command: " + parts[0]);
			break;
		}
		return !Engine.quitRequested;
	}

	static void Click(string name)
	{
		foreach (GameObject go in Engine.AllObjects())
		{
			UnityEngine.UI.Button b = go.GetComponent<UnityEngine.UI.Button>();
			if (go.name != name || b == null || !go.activeInHierarchy || !b.enabled) continue;
			if (!b.interactable) { Console.WriteLine("not interactable: " + name); return; }
			b.onClick.Invoke();
			Engine.Frame();
			return;
		}
		Console.WriteLine("no active button: " + name);
	}
}
