/*
 * Moves the object toward negative z at a random speed while it spins about a random axis, and
 * recycles it ahead of the view. Reset relocates it and rerolls the spin.
 */
using UnityEngine;

public class Consumable : MonoBehaviour 
{
	public float minAng;
	public float maxAng;

	public float minSpeed;
	public float maxSpeed;

	private float _speed = 2.0f;
	private float ang; 

	private Vector3 rot;

	void Start ()
	{
		_speed = Random.Range(minSpeed, maxSpeed);

		rot = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f),Random.Range(-1.0f, 1.0f));
		ang = Random.Range(-90.0f,90.0f);
	}
	
	void Update () 
	{
		Vector3 pos = transform.position;

		// Past z -4 it jumps to z 10–19 at a random x, since integer Random.Range excludes 20.
		if(pos.z < -4.0f) {
			pos.z = Random.Range(10,20);
			pos.x = Random.Range(-2.0f, 2.0f);
			transform.position = pos;
		}

		transform.Translate (0, 0, -_speed * Time.deltaTime);

		transform.Rotate(rot, ang * Time.deltaTime);
	}

	void Reset()
	{
		Vector3 pos = transform.position;
		pos.z = Random.Range(10,20);
		pos.x = Random.Range(-2.0f, 2.0f);
		transform.position = pos;

		rot = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f),Random.Range(-1.0f, 1.0f));
		ang = Random.Range(-90.0f,90.0f);
	}
}
