/*
 * Starts hidden; once enabled it slides toward negative z, and after passing z -4 or being reset
 * it moves to z 10–19 and hides again.
 */
using UnityEngine;

public class Gold : MonoBehaviour 
{
	private float _speed = 2.2f;

	void Awake()
	{
		gameObject.SetActive(false);
	}
	void Update ()
	{
		transform.Translate (0, 0, -_speed * Time.deltaTime);

		if(transform.position.z < -4.0f) {
			Reset();
		}
	}
	void Reset()
	{
		Vector3 pos = transform.position;
		pos.z = Random.Range(10,20);
		pos.x = Random.Range(-2.0f, 2.0f);
		transform.position = pos;

		gameObject.SetActive(false);
	}
}
