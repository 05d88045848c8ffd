/*
 * Saves a 3072 by 4096 PNG from this object's camera when K is pressed or TakeHiResShot is called.
 * It renders into a temporary RenderTexture and reads the pixels back. Files go to
 * Application.dataPath, named with the size and a timestamp.
 */
using UnityEngine;
using System;
using System.IO;

public class HiResScreenShots : MonoBehaviour {
	private bool takeHiResShot = false;

	public static string ScreenShotName(int width, int height) {
		return string.Format("{0}/screen_{1}x{2}_{3}.png", 
		                     Application.dataPath, 
		                     width, height, 
		                     System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
	}
	
	public void TakeHiResShot() {
		takeHiResShot = true;
	}
	
	int resWidth = 3072; 
	int resHeight = 4096;
	
	void LateUpdate() {
		takeHiResShot |= Input.GetKeyDown("k");
		if (takeHiResShot) {
			takeHiResShot = false;
			RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
			camera.targetTexture = rt;
			Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
			camera.Render();
			// ReadPixels copies from the active RenderTexture, so rt must be made active first.
			// Both targets are then cleared before rt is destroyed.
			RenderTexture.active = rt;
			screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
			camera.targetTexture = null;
			RenderTexture.active = null;
			Destroy(rt);
			byte[] bytes = screenShot.EncodeToPNG();
			Destroy(screenShot);
			string filename = ScreenShotName(resWidth, resHeight);
			System.IO.File.WriteAllBytes(filename, bytes);
			Debug.Log(string.Format("Took screenshot to: {0}", filename));
		}
	}
}
