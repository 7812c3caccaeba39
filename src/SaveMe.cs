/*
 * Timed offer to spend gold to continue: Show either goes straight to the results panel or starts
 * a countdown drawn on the slider, and a timeout hides the offer, clears the SaveMe pref and opens
 * the results panel. Restart reruns the countdown when Shop.Hide finds inShop set.
 */
using UnityEngine;

public class SaveMe : MonoBehaviour 
{
	#region CLASS_MEMBERS

	public UISlider slider;
	public Vector3 outPosition;
	public Vector3 inPosition;

	public Shop shop;

	public Panel panel;

	public UILabel txtGold;
	public AudioClip sound;

	public float waitTime = 2.5f;

	private float timer;
	private bool active;

	public bool inShop = false;

	#endregion

	#region METHODS

	void Start ()
	{
		slider.value = 1;
		txtGold.parent.gameObject.SetActive (false);
	}

	void OnClick()
	{
		// The offer closes only when GameManager accepts the continue; otherwise the countdown
		// keeps running.
		if (GameManager.Instance.SaveMe())
		{
			inShop = false;
			Hide();
		}
	}

	public void Show ()
	{
		// Too little gold skips the offer and goes straight to the results panel, ending the
		// pending continue as a timeout does.
		if (GameManager.Instance.gAmount < GameManager.Instance.goldAmountNeeded) {
			PlayerPrefs.SetInt("SaveMe", 0);
			panel.SwitchOn();
		}
		else {
			txtGold.parent.gameObject.SetActive (true);
			txtGold.text = GameManager.Instance.gAmount.ToString ();
			transform.position = inPosition;
			timer = waitTime;
			active = true;
			Invoke ("PlaySnd", 0.032f);
		}
	}

	public void Hide ()
	{
		transform.position = outPosition;
		active = false;
		slider.value = 1;
		PlaySnd ();
	}

	public void Restart ()
	{
		txtGold.text = GameManager.Instance.gAmount.ToString ();
		timer = waitTime;
		active = true;
		inShop = false;
	}

	void Update ()
	{
		if (active) {
			if (timer > 0)
			{
				timer -= Time.deltaTime;
			}
			else
			{
				Hide ();
				PlayerPrefs.SetInt("SaveMe", 0);
				panel.SwitchOn();
			}
			// The slider shows the share of time left: with waitTime 2.5 and 1 second gone it
			// reads 1.5 / 2.5 = 0.6.
			slider.value = timer / waitTime;
		}
	}

	private void PlaySnd ()
	{
		AudioSource.PlayClipAtPoint (sound, Vector3.zero);
	}

	#endregion
}
