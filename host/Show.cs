// The `show` command: each active object that shows something, or plays a sound, with its path.
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Show
{
	/// <summary>
	/// Objects come in the order they were made, and one object can give several lines, one for
	/// each kind of component below.
	/// </summary>
	public static void Scene(TextWriter output)
	{
		output.WriteLine("scene: " + Application.loadedLevelName);
		foreach (GameObject go in Engine.AllObjects())
		{
			if (!go.activeInHierarchy) continue;
			string path = Path(go.transform);
			Text text = go.GetComponent<Text>();
			// Newlines are written as a backslash and n, so each text keeps to one output line.
			if (text != null && text.enabled && text.text != "") output.WriteLine(path + ": \"" + text.text.Replace("\n", "\\n") + "\"");
			Button button = go.GetComponent<Button>();
			if (button != null && button.enabled) output.WriteLine(path + " [button" + (button.interactable ? "" : ", disabled") + "]");
			Slider slider = go.GetComponent<Slider>();
			if (slider != null) output.WriteLine(path + " [bar " + slider.value + "/" + slider.maxValue + "]");
			AudioSource audio = go.GetComponent<AudioSource>();
			// isPlaying is false when no clip is set, so clip.name is only read when there is a
			// clip.
			if (audio != null && audio.isPlaying) output.WriteLine(path + " [plays " + audio.clip.name + (audio.mute ? ", muted" : "") + "]");
			Image image = go.GetComponent<Image>();
			if (image != null && image.enabled && image.type == Image.Type.Filled) output.WriteLine(path + " [fill " + image.fillAmount.ToString("0.00") + "]");
			GUIText guiText = go.GetComponent<GUIText>();
			if (guiText != null && guiText.enabled && guiText.text != "") output.WriteLine(path + ": \"" + guiText.text + "\"");
		}
		// Engine.Frame clears GUI.labels before it calls OnGUI, so these are the labels from the
		// last frame's OnGUI.
		foreach (string label in GUI.labels) output.WriteLine("gui: \"" + label + "\"");
	}

	static string Path(Transform t)
	{
		// The path lists names from the root down, joined by slashes, for example
		// Canvas/Menu/Play.
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}
}
