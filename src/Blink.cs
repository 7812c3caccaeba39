using UnityEngine;

public class Blink : MonoBehaviour 
{
	public Color color1;
	public Color color2;

	private UILabel label;
	public float blend;

	private float cnt;

	public bool dir = true;

	// Use this for initialization
	void Awake () 
	{
		label = this.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The phase advances per frame, not per second, so the blink rate follows the frame rate;
		// blend swings 0..1.
		cnt += 0.1f;
		blend = Mathf.Sin(cnt) * 0.5f + 0.5f;

		float def = Time.timeScale;
		Time.timeScale = 1.0f;

		label.color = Color.Lerp(color1, color2, blend);
		Time.timeScale = def;
	}
}
