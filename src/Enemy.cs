/*
 * Moves toward negative z, asks EnemyManager for the next formation once on crossing z 3, and is
 * destroyed below z -4.
 */
using UnityEngine;

public class Enemy : MonoBehaviour 
{
	private bool state = false;
	private float Speed = 2.82f;

	void Update ()
	{
		Vector3 pos = transform.position;
		pos.z -= Speed * Time.deltaTime;
		transform.position = pos;

		if(pos.z < 3.0f && state == false) {
			EnemyManager.Init();
			state = true;
		}

		if(pos.z < -4.0f) {
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// A Player touch scores one point and plays a sound and updates the label.
		if(other.gameObject.tag == "Player") {
			Fish.score++;
			AudioSource.PlayClipAtPoint(Fish.Instance.pointSnd, Vector3.zero);
			Fish.Instance.txtScore.text = Fish.score.ToString();
		}
	}
}
