/*
 * Cycles the sprite through frameNames every 0.2 seconds, wrapping back to the start.
 */
using UnityEngine;

public class TapIcon : MonoBehaviour
{
	#region CLASS_MEMBERS
	public string[] frameNames;

	private int _idx;
	private float _timer;
	private UISprite _sprite;

	#endregion

	#region METHODS

	void Awake ()
	{
		_sprite = gameObject.GetComponent<UISprite> ();
		_idx = 0;
	}

	void Update ()
	{
		// The timer starts at 0, so the first Update already advances past index 0.
		_timer -= Time.deltaTime;
		if (_timer <= 0)
			NextFrame ();
	}

	void NextFrame ()
	{
		_timer = 0.2f;
		_idx++;
		if (_idx > frameNames.Length - 1)
			_idx = 0;
		_sprite.spriteName = frameNames [_idx];
	}

	#endregion
}
