/*
 * Sets the label font size once at start; both operands are ints, so a height of 1600 over 800
 * gives (2 + 1) * size.
 */
using UnityEngine;

public class SetFontSize : MonoBehaviour
{
	#region CLASS_MEMBERS
	
	public int size;
	public int defaultScreenHeight = 800;
	
	#endregion
	
	#region METHODS

	void Start ()
	{
		UILabel lbl = gameObject.GetComponent<UILabel>();
		if (lbl)
			lbl.fontSize = Mathf.CeilToInt((Screen.height/defaultScreenHeight+1)*size);
	}
	
	#endregion
}
