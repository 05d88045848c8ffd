// What a scene builder leaves unset gets a blank, as the inspector would hold one: strings "",
// arrays and lists empty, and each null field of an engine type a blank object named after the
// field, under the script's object. References to the game's own scripts are left to the builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Blanks
{
	/// <summary>Fields that the code tests for null, which a scene leaves empty where it holds nothing.</summary>
	static readonly HashSet<string> optional = new HashSet<string> { "LABlocks.bridge_AZ" };

	/// <summary>Fills the scripts of every object that is not in `before`.</summary>
	public static void Fill(HashSet<GameObject> before)
	{
		foreach (Component c in new List<Component>(Engine.AllComponents()))
			if (c is MonoBehaviour && !before.Contains(c.gameObject) && c.GetType().Assembly != typeof(GameObject).Assembly) Fill(c);
	}

	static void Fill(Component script)
	{
		for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.IsInitOnly || f.GetValue(script) != null || optional.Contains(t.Name + "." + f.Name)) continue;
				object blank = Blank(f.FieldType, f.Name, script.transform);
				if (blank != null) f.SetValue(script, blank);
			}
	}

	static object Blank(Type type, string name, Transform parent)
	{
		if (type == typeof(string)) return "";
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
		if (!typeof(UnityEngine.Object).IsAssignableFrom(type) || type.Assembly != typeof(GameObject).Assembly) return null;
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent, false);
			if (type == typeof(GameObject)) return go;
			if (type == typeof(Transform)) return go.transform;
			return go.AddComponent(type);
		}
		UnityEngine.Object asset = type == typeof(Texture2D) ? new Texture2D(1, 1) : type == typeof(Material) ? new Material((Shader)null) : (UnityEngine.Object)Activator.CreateInstance(type, true);
		asset.name = name;
		return asset;
	}
}
