/*
 * Clicking clears the stored continue score, hides shop and saveme, and shows panel.
 */
using UnityEngine;

public class Close : MonoBehaviour 
{
	public Shop shop;
	public Panel panel;
	public SaveMe saveme;

	private void OnClick()
	{
		PlayerPrefs.SetInt("SaveMe", 0);
		shop.Hide();
		panel.SwitchOn();
		saveme.Hide();
	}
}
