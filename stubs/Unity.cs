// Stand-in for the rest of the Unity engine that the game calls: maths, time, input, saved
// settings, rendering and sound placeholders, and the host. What the host would show (the log,
// opened pages, calls into the hosting web page, sounds) is one line on standard output.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp(t, 0, 1);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}

		public static Color red
		{
			get { return new Color(1, 0, 0, 1); }
		}

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Sin(float f) { return System.MathF.Sin(f); }
		public static int CeilToInt(float f) { return (int)System.MathF.Ceiling(f); }
		public static float Clamp(float value, float min, float max) { return System.Math.Clamp(value, min, max); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// From min up to but not including max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Return, KeypadEnter, LeftArrow, RightArrow, A, D }

	/// <summary>
	/// A key or the mouse button is down for the one frame that the start program pressed it.
	/// </summary>
	public static class Input
	{
		internal static KeyCode? key;
		internal static bool mouse;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode k) { return key == k; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse; }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>
		/// At the end of the frame every object goes and the level is built anew.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.levels.FindIndex(level => level.name == name));
		}

		public static void OpenURL(string url)
		{
			System.Console.WriteLine("OpenURL: " + url);
		}

		public static void ExternalEval(string script)
		{
			System.Console.WriteLine("ExternalEval: " + script);
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			System.Console.WriteLine("ExternalCall: " + functionName + "(" + string.Join(", ", args) + ")");
		}
	}

	/// <summary>
	/// The platform's leaderboard is a sign-in service and is not rebuilt: asking for it is one line.
	/// </summary>
	public static class Social
	{
		public static void ShowLeaderboardUI()
		{
			System.Console.WriteLine("Social: the platform's leaderboard was asked for");
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			System.Console.WriteLine("Sound: " + clip.name);
		}
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.activeInHierarchy && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public static class RenderSettings
	{
		public static Color fogColor;
		public static float fogStartDistance, fogEndDistance, fogDensity;
	}

	/// <summary>
	/// Keeps the parameters that the scripts set; the values are made on the first set, so clones
	/// of a prefab don't share them.
	/// </summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> values;

		public void SetFloat(string name, float value) { Set(name, value); }
		public void SetBool(string name, bool value) { Set(name, value); }
		public float GetFloat(string name) { return values != null && values.ContainsKey(name) ? (float)values[name] : 0; }
		public bool GetBool(string name) { return values != null && values.ContainsKey(name) && (bool)values[name]; }

		void Set(string name, object value)
		{
			if (values == null)
				values = new Dictionary<string, object>();
			values[name] = value;
		}
	}

	public abstract class Collider : Component
	{
		internal abstract bool Overlaps(Collider other);
	}

	/// <summary>
	/// A box of size (times the object's scale) around the object's world position.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override bool Overlaps(Collider other)
		{
			BoxCollider b = other as BoxCollider;
			Vector3 d = transform.position - b.transform.position, reach = Half(this) + Half(b);
			return Mathf.Abs(d.x) < reach.x && Mathf.Abs(d.y) < reach.y && Mathf.Abs(d.z) < reach.z;
		}

		static Vector3 Half(BoxCollider c)
		{
			Vector3 s = c.transform.localScale;
			return new Vector3(Mathf.Abs(c.size.x * s.x), Mathf.Abs(c.size.y * s.y), Mathf.Abs(c.size.z * s.z)) * 0.5f;
		}
	}
}
