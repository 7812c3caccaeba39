/*
 * Destroys its own game object time seconds after it starts.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{
	#region CLASS_MEMBERS
	
	public float time;
	
	#endregion
	
	#region METHODS
	
	void Start ()
	{
		Invoke ("Die", time);
	}

	void Die ()
	{
		Destroy (gameObject);
	}

	#endregion
}
