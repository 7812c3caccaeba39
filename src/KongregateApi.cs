using UnityEngine;

public class KongregateApi
{
	/// <summary>
	/// Hands a stat to the Kongregate API of the web page that hosts the game.
	/// </summary>
	public static void SubmitData(string name, int value)
	{
		Application.ExternalCall("kongregate.stats.submit", name, value);
	}
}
