/*
 * Scrolls its child segments while a speed set through Speed decays toward zero, recycling each
 * segment that passes a depth limit with a random material and scale.
 */
using UnityEngine;

public class Terrain : MonoBehaviour
{
	#region CLASS_MEMBERS
	
	public static Terrain Instance;
	public Transform[] list;
	public Material[] mats;

	private float _speed = 0f;
	
	#endregion

	#region PROPERTIES

	public static float Speed
	{
		get {return Instance._speed;}
		// Stored at half the given value: setting 10 stores 5.
		set {Instance._speed = value * 0.5f;}
	}

	#endregion
	
	#region METHODS
	
	void Awake () 
	{
		Instance = this;
		list = new Transform[transform.childCount];
		int idx = 0;
		foreach (var t in transform)
		{
			list[idx] = t as Transform;
			idx++;
		}
	}

	private float _mul = 1;

	void Update ()
	{
		// Scroll speed eases up to 1.3 times while the fish's Z stays above -0.1.
		if (Fish.ZPosition > -0.1f)
			_mul = Mathf.Lerp (_mul, 1.3f, Time.deltaTime);
		else
			_mul = Mathf.Lerp (_mul, 1f, Time.deltaTime);
		if (_speed * _mul > 0)
		{
			_speed = Mathf.Lerp (_speed, 0, Time.deltaTime * 2f);
			for (int i = 0; i < list.Length; i++)
			{
				list[i].Translate (-_speed * _mul * Time.deltaTime, 0, 0);
				if (list[i].position.z <= -9f)
				{
					Vector3 v = list[i].position;
					// Wraps the segment forward, so z -9.1 becomes 13.4; mats needs four entries,
					// the first segment drawing from 0-1 and the rest from 2-3.
					v.z += 22.5f;
					list[i].position = v;
					if (i == 0)
						list[i].renderer.material = mats[Random.Range(0, 2)];
					else
						list[i].renderer.material = mats[Random.Range(2, 4)]; 
					Vector3 s = list[i].localScale;
					s.y = Random.Range (0.2f, 0.6f);
					s.z = Random.Range (0.23f, 0.35f);
					list[i].localScale = s;
				}
			}
		}
	}
	
	#endregion
}
