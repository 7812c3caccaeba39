/*
 * Spins its object around its own local position on a random axis, at a random rate between -90
 * and 90 degrees per second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
	#region CLASS_MEMBERS
	
	Vector3 rot;
	float ang;
	
	#endregion
	
	#region METHODS

	void Start ()
	{
		rot = new Vector3 (Random.Range (-1f, 1f),
		                   Random.Range (-1f, 1f),
		                   Random.Range (-1f, 1f));
		ang = Random.Range (-90f, 90f);
	}
	
	void Update ()
	{
		gameObject.transform.RotateAround (gameObject.transform.localPosition, rot, ang * Time.deltaTime);
	}
	
	#endregion
}
