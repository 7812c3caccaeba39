/*
 * A click loads the scene with build index 0.
 */
using UnityEngine;

public class ToMenu : MonoBehaviour
{
	void OnClick ()
	{
		Application.LoadLevel (0);
	}
}
