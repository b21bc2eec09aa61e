using UnityEngine;

/// <summary>
/// Also runs in the editor, so the text updates outside play mode.
/// </summary>
[ExecuteInEditMode]
public class GUITextScreenInfo : MonoBehaviour {
	public bool showMousePos = false;
	public bool showScreenSize = false;
	public bool showFrameRate = false;
	public float updateInterval = 0.5f;
	
	float accum = 0.0f; // FPS accumulated over the interval
	int frames = 0; // Frames drawn over the interval
	float timeleft; // Left time for current interval
	
	// Use this for initialization
	void Start () {
		timeleft = updateInterval;
	}
	
	// Update is called once per frame
	void Update () {
		// When several options are on, later ones overwrite the earlier text.
		if(showMousePos){
			string mousePos = Input.mousePosition.x + "     " + Input.mousePosition.y;
			guiText.text = mousePos;
			}
	
		if(showScreenSize){
			string screenSize = Screen.width + "     " + Screen.height;
			guiText.text = screenSize;
			}
			
		if(showFrameRate){
		// Interval ended - update GUI text and start new interval
		timeleft -= Time.deltaTime;
		// Averages per-frame rates scaled by timeScale. For example, frames of 0.02 s and 0.04 s
		// give (50+25)/2 = 37.5.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
			if(timeleft <= 0.0) {
				// display two fractional digits (f2 format)
				guiText.text = "Frame Rate: " + (accum/frames).ToString("f2");
					
				timeleft = updateInterval;
				accum = 0.0f;
				frames = 0;
			}
		}
	}
}
