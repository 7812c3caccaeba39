/*
 * Update counts frames; once a second GetFPS stores the count as FPS, shows it when enabled, and
 * restarts counting.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour 
{
	static public int frames = 0;
	public UILabel label;
	static private int _fps = 0;

	public bool show = true;

	static public int FPS {
		get {
			return _fps;
		}
	}

	void Start()
	{
		InvokeRepeating("GetFPS", 1.0f, 1.0f);
	}
	
	void Update()
	{
		frames ++;
	}

	void GetFPS()
	{
		if(show) {
			label.text = "FPS: " + frames;
		}
		_fps = frames;
		frames = 0;
	}
}
