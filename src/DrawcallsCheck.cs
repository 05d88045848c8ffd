/*
 * Shows a smoothed frame time and frame rate in the top-left corner, drawn with text 2% of the
 * screen height.
 */
using UnityEngine;


public class DrawcallsCheck: MonoBehaviour { 
	void Update() {
		// An exponential moving average moves a tenth of the way toward each new frame time: an
		// average of 0.016 and a frame of 0.026 give 0.017.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		}
	void OnGUI() {
		int w = Screen.width, h = Screen.height;

		GUIStyle style = new GUIStyle();

		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 100;
		style.normal.textColor = Color.white;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		// A deltaTime of 0.02 shows "20.0 ms (50 fps)".
		GUI.Label(rect, string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps), style);
		}
	public float updateInterval = 0.5f;
	float accum=0; // FPS accumulated over the interval
	int frames=0; // Frames drawn over the interval
	float timeleft; // Left time for current interval

	private string fpsText;

	private GameObject[] AllObjects;
	private int DrawCalls;

	private float deltaTime = 0.0f;
	}
