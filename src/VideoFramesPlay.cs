/*
 * Shows frames 21 to 33 at 0.1-second steps, then holds frame 20 for one second before looping
 * again.
 */
using UnityEngine;

public class VideoFramesPlay : MonoBehaviour 
{
	private UISprite _sprite;
	private int _idx = 20;
	
	void Awake () 
	{
		_sprite = GetComponent<UISprite>();
	}

	void Start ()
	{
		Invoke ("NextFrame", 0.1f);
	}

	void NextFrame ()
	{
		_idx++;
		if (_idx < 34)
			Invoke ("NextFrame", 0.1f);
		else
		{
			_idx = 20;
			Invoke ("NextFrame", 1);
		}

		_sprite.spriteName = "game_000" + _idx;

	}
}
