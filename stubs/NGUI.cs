// Stand-in for the NGUI widgets, which can't be had here: only the members that the game calls. A
// click on a widget is NGUI sending "OnClick" to its object; a label shows its text as a line on
// standard output.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	/// <summary>
	/// The UIRect of the parent object.
	/// </summary>
	public UIRect parent
	{
		get { return transform.parent == null ? null : transform.parent.GetComponent<UIRect>(); }
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public int fontSize;
	string _text = "";

	public string text
	{
		get { return _text; }
		set
		{
			if (value != _text)
				System.Console.WriteLine(name + ": " + value);
			_text = value;
		}
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UISlider : MonoBehaviour
{
	public float value;
}
