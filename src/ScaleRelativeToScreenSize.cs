/*
 * Scales its object uniformly, once at start, by screen width over defScreenWidth; a 1200-pixel
 * screen with 800 gives 1.5.
 */
using UnityEngine;

public class ScaleRelativeToScreenSize : MonoBehaviour
{
	#region CLASS_MEMBERS

	float w;
	public float defScreenWidth = 800f;
	
	#endregion
	
	#region METHODS

	void Start ()
	{
		w = Screen.width/defScreenWidth;
		transform.localScale = new Vector3 (w, w, w);
	}

	#endregion
}
