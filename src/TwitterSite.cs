/*
 * A click opens a fixed profile page in the browser.
 */
using UnityEngine;

public class TwitterSite : MonoBehaviour 
{    
	string url = "https://twitter.com/examplestudio";
	void OnClick()
	{
		Application.OpenURL(url);
	}
}
