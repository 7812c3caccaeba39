/*
 * Plays the menu intro once animate is set. The object moves toward endPos.z, then time slows to a
 * stop while the logo sprites fade to white and the label appears. After that, or at once when
 * FirstPlay was saved as 0, a click or Enter loads scene 1.
 */
using UnityEngine;

public class EnemiesMeniAnim : MonoBehaviour 
{
	public SpriteRenderer[] Logo;
	public UILabel text;

	public Vector3 startPos;
	public Vector3 endPos;
	public bool animate = false;

	private Vector3 pos = Vector3.zero;
	private float speed = 1.0f;
	private bool inputActive = false;

	private int firsPlay;

	void Start ()
	{
		pos = startPos;
		transform.position = pos;
		foreach(SpriteRenderer item in Logo) {
			item.color = new Color(0,0,0,0);
			text.color = item.color;
		}

		firsPlay = PlayerPrefs.GetInt("FirstPlay", 1);
	}

	void Update ()
	{
		if(animate == false) {
			return;
		}

		if(transform.position.z > endPos.z) {
			pos = transform.position;
			pos.z -= 6.2f * Time.deltaTime;
			transform.position = pos;
		}
		else {
			// deltaTime shrinks with the timeScale set here, so the ramp slows itself, and the
			// 0.15 cutoff snaps it to zero.
			speed -= Time.deltaTime * 20.0f;
			if(speed < 0.15f) {
				speed = 0.0f;
			}
			Time.timeScale = speed;

			foreach(SpriteRenderer item in Logo) {
				item.color = Color.Lerp(item.color, Color.white, 1.0f - speed);
			}

			if(speed == 0.0f)
				text.enabled = true;

			if(speed < 0.1f)
				inputActive = true;
		}

		if(firsPlay == 0)
			inputActive = true;

		if(inputActive) {
			PlayerPrefs.SetInt("FirstPlay", 0);
			if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				Application.LoadLevel(1);
			}
		}
	}
}
