/*
 * Blinks two sprites in opposite phase between color1 and color2; sprites needs at least two
 * entries.
 */
using UnityEngine;

public class TapIconsBlink : MonoBehaviour
{
	#region CLASS_MEMBERS
	
	public UISprite[] sprites;
	public Color color1;
	public Color color2;
	
	public float blend;
	public float speed = 15f;
	
	#endregion
	
	#region METHODS

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A sine mapped to 0..1; with speed 15 a full cycle takes 2π/15, about 0.42 seconds.
		blend = Mathf.Sin(Time.time * speed) * 0.5f + 0.5f;
		sprites[0].color = Color.Lerp(color1, color2,  blend);
		sprites[1].color = Color.Lerp(color2, color1,  blend);
	}

	#endregion
}
