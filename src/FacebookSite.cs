/*
 * Clicking runs page script that opens the stored URL in a window.
 */
using UnityEngine;

public class FacebookSite : MonoBehaviour 
{
	private string url = "https://www.facebook.com/TalleBex";
	private void OnClick()
	{
		Application.ExternalEval("window.open('" + url + "')");
	}
}
