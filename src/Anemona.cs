/*
 * Sets a random z tilt (±60°) and idle value, then each frame passes the animator its depth beyond
 * the fish's.
 */
using UnityEngine;

public class Anemona : MonoBehaviour 
{
	private Animator _anim;

	void Start ()
	{
		_anim = gameObject.GetComponent<Animator>();

		Vector3 rot = transform.localEulerAngles;
		rot.z = Random.Range(-60.0f, 60.0f);
		transform.localEulerAngles = rot;

		float state = Random.Range(0.0f, 1.0f);
		_anim.SetFloat("idle", state);
	}
	
	void Update ()
	{
		float distance = Mathf.Abs(transform.position.z) - Mathf.Abs(Fish.ZPosition);
		// Beyond 4 units, scaled into 0–1: 4.5 units farther gives 0.5.
		float dist = Mathf.Clamp(distance - 4.0f, 0.0f, 1.0f); 
		_anim.SetFloat("distance", dist);
	}
}
