/*
 * Applies the fog distances and density and clears Fish.killed at start. Each frame after that,
 * once the fish is killed the fog color eases toward red and the camera background follows it;
 * otherwise the background stays fogColor.
 */
using UnityEngine;

public class LevelRenderSettings : MonoBehaviour 
{
	public float fogDensity = 0.9f;
	public float fogStartDist = 14.86f;
	public float fogEndDist = 19.93f;
	public bool AnimateColor = false;
	public float fogColorFrom = 0.0f;
	public Color fogColor;

	private bool _activate;

	void Start()
	{
        Fish.killed = false;
		RenderSettings.fogStartDistance = fogStartDist;
		RenderSettings.fogEndDistance = fogEndDist;
		RenderSettings.fogDensity = fogDensity;
	}

	void Update()
	{
        if (Fish.killed)
        {
            // Lerp by deltaTime covers about 4% of the remaining gap per frame at 25 fps.
            RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor, Color.red, Time.deltaTime);
            Camera.main.backgroundColor = RenderSettings.fogColor;
        }
        else
        {
            Camera.main.backgroundColor = fogColor;
        }
	}
}
