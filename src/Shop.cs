/*
 * Slide-in shop panel: Show and Hide only flip a flag and play a sound, while Update eases the
 * panel each frame toward inPosition or outPosition.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
	#region CLASS_MEMBERS
	
	public Vector3 outPosition;
	public Vector3 inPosition;
	public AudioClip sound;
	
	public SaveMe saveme;
	
	private bool _active;

	public float waitTime = 5f;
	
	#endregion
	
	#region METHODS
	
	public void Show()
	{
		_active = true;
		Invoke ("PlaySnd", 0.4f);
	}
	
	public void Hide ()
	{
		_active = false;
		// Leaving the shop while the continue offer was waiting on it restarts that offer's
		// countdown and gold display.
		if (saveme.inShop)
			saveme.Restart ();
		PlaySnd ();
	}
	
	void Update ()
	{
		if (! _active)
			transform.position = Vector3.Lerp (transform.position, 
			                                   outPosition,
			                                   Time.deltaTime * 15);
		else
			transform.position = Vector3.Lerp (transform.position, 
			                                   inPosition,
			                                   Time.deltaTime * 15);
	}
	
	private void PlaySnd ()
	{
		AudioSource.PlayClipAtPoint (sound, Vector3.zero);
	}
	
	#endregion
}
