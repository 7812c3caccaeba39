/*
 * Clicking opens the platform leaderboard UI through Unity's Social API.
 */
using UnityEngine;

public class Leaderboards : MonoBehaviour 
{
	void OnClick()
	{
		Social.ShowLeaderboardUI();
	}
}
