/*
 * Clicking opens a fixed store page URL.
 */
using UnityEngine;

public class GooglePlay : MonoBehaviour 
{
	void OnClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.TalleBex.BaitFish");
	}
}
