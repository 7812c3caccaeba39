/*
 * Game-over results panel: it sits at outPosition until SwitchOn submits the score, updates the
 * stored best, schedules a sound and the social panel, and then sets the flag that makes Update
 * slide it toward inPosition every frame.
 */
using UnityEngine;

public class Panel : MonoBehaviour
{
	#region CLASS_MEMBERS

	public Vector3 outPosition;
	public Vector3 inPosition;
	public UILabel txtScr;
	public UILabel txtBest;
	public GameObject VideoPanel;
	public GameObject SocialPanel;
	public GameObject lblNew;
	public AudioClip sound;

	private bool _active;

	#endregion

	#region METHODS

	void Start ()
	{
		transform.position = outPosition;
		SocialPanel.SetActive (false);
	}

	void Update ()
	{
		if (!_active) return;
		transform.position = Vector3.Lerp (transform.position, 
		                                   inPosition,
		                                   Time.deltaTime * 10);
	}

	public void SwitchOn ()
	{
		KongregateApi.SubmitData ("HighScore", Fish.score);
		txtScr.text = Fish.score.ToString ();
		// PlayerPrefs.GetInt gives 0 when no best was stored yet, so any positive first score
		// counts as new.
		int bestScore = PlayerPrefs.GetInt ("BestScore");
		if (Fish.score > bestScore) {
			lblNew.SetActive(true);
			bestScore = Fish.score;
			PlayerPrefs.SetInt ("BestScore", bestScore);
		}
		txtBest.text = bestScore.ToString();
		// Invoke finds methods by name, so renaming PlaySnd or EnableSocialPanel stops these calls
		// without any compile error.
		Invoke ("PlaySnd", 0.5f);
		Invoke ("EnableSocialPanel", 1f);
		_active = true;
	}

	void EnableSocialPanel()
	{
		SocialPanel.SetActive(true);
	}

	private void PlaySnd ()
	{
		AudioSource.PlayClipAtPoint (sound, Vector3.zero);
	}

	#endregion
}
