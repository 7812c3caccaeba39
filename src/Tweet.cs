/*
 * A click opens a tweet intent whose prefilled, already URL-encoded text contains the current
 * score.
 */
using UnityEngine;

public class Tweet : MonoBehaviour
{
	string http = "http%3A%2F%2F";
	string slash = "%2F";

	void OnClick()
	{
		string text = "I%27ve+just+scored+"+Fish.score+"+Points+In+Bait+Fish!+Beat+my+score!";
		string link = "https://twitter.com/intent/tweet?text="+text;
		Application.OpenURL (link);
	}
}
