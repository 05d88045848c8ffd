using UnityEngine;

public class HUDFPS : MonoBehaviour {
	public float updateInterval = 0.5f;
	private float accum; // FPS accumulated over the interval
	private int frames; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	public GUIText  easyText;

	// Use this for initialization
	void Start () {
			timeleft = updateInterval;
	}

	// Update is called once per frame
	void  Update (){
		
		timeleft -= Time.deltaTime;
		// Adds this frame's rate scaled by timeScale, so a slowed game reads lower and a paused
		// one adds 0.
		accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0;
		++frames;
		if( timeleft <= 0.0 )
		{
			// Average of per-frame rates: 30 frames each at 60 give 1800 / 30 = 60.
			float fps = accum/frames;
			easyText.text = System.String.Format("{0:F2} FPS",fps);
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
