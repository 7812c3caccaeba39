/*
 * A click clears the stored SaveMe flag and loads the Level1 scene.
 */
using UnityEngine;

public class Play : MonoBehaviour 
{
	void OnClick()
	{
		PlayerPrefs.SetInt("SaveMe", 0);
		Application.LoadLevel("Level1");
	}
}
