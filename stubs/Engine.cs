// Stand-in for the Unity engine's scene and player loop, which can't be had here: the objects, their
// components and transforms, the lifecycle of scripts, Invoke, contacts and level loading. Only the
// members that the game's scripts, the start program and the tests call. Engine is the stand-in's
// own: the player loop that the start program drives, one frame at a time.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float frameTime = 0.04f;
		public static readonly List<(string name, System.Action build)> levels = new List<(string, System.Action)>();
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static int pendingLevel = -1;
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
		}

		public static void Press(KeyCode key)
		{
			Input.key = key;
			Frame();
		}

		public static void Click(float x)
		{
			Input.mouse = true;
			Input.mousePosition = new Vector3(x, Screen.height / 2, 0);
			Frame();
		}

		public static void Run(float seconds)
		{
			for (float t = frameTime; t < seconds + frameTime / 2; t += frameTime)
				Frame();
		}

		/// <summary>
		/// One frame: the pending Awakes, then the pending Starts, the Updates, the due invokes and
		/// the contacts; destruction and level loading come at its end.
		/// </summary>
		public static void Frame()
		{
			// In this stub every frame lasts exactly frameTime times timeScale, unlike Unity,
			// where deltaTime is measured from the real frame.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (string step in new[] { "Awake", "Start", "Update" })
			{
				foreach (GameObject go in objects.ToArray())
				{
					foreach (MonoBehaviour b in go.Scripts())
					{
						if (!go.activeInHierarchy)
							break;
						if (step == "Awake" && !b.awoken)
							b.awoken = true;
						else if (step == "Start" && b.enabled && b.awoken && !b.started)
							b.started = true;
						else if (step != "Update" || !b.enabled || !b.started)
							continue;
						Call(b, step, null);
					}
				}
			}
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.due > Time.time || !invokes.Contains(inv))
					continue;
				if (inv.repeat > 0)
					inv.due += inv.repeat;
				else
					invokes.Remove(inv);
				Call(inv.target, inv.method, null);
			}
			Contacts();
			Input.key = null;
			Input.mouse = false;
			EndFrame();
		}

		public static void Quit()
		{
			foreach (GameObject go in objects.ToArray())
				go.SendMessage("OnApplicationQuit", null, false);
		}

		static void Contacts()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider)
							colliders.Add((Collider)c);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					// In this stub any two overlapping box colliders get OnTriggerEnter, unlike
					// Unity, which needs a Rigidbody on one of them and a collider marked as a
					// trigger.
					a.gameObject.SendMessage("OnTriggerEnter", b, false);
					b.gameObject.SendMessage("OnTriggerEnter", a, false);
				}
			}
			touching = now;
		}

		static void EndFrame()
		{
			foreach (GameObject go in doomed.ToArray())
			{
				go.transform.parent = null;
				Remove(go);
			}
			doomed.Clear();
			if (pendingLevel < 0)
				return;
			foreach (GameObject go in objects.ToArray())
				Remove(go);
			invokes.Clear();
			touching.Clear();
			int level = pendingLevel;
			pendingLevel = -1;
			System.Console.WriteLine("Loading level " + level + " " + levels[level].name);
			levels[level].build();
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			invokes.RemoveAll(inv => inv.target.gameObject == go);
			foreach (Transform child in go.transform)
				Remove(child.gameObject);
		}

		internal static void Destroy(GameObject go)
		{
			doomed.Add(go);
		}

		/// <summary>
		/// Keeps the object and its children out of the running level, as a prefab is.
		/// </summary>
		public static void Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform)
				Prefab(child.gameObject);
		}

		internal static void Invoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
		}

		/// <summary>
		/// Calls the method of that name, private ones too, with the argument where it takes one;
		/// false when the object has none.
		/// </summary>
		internal static bool Call(object target, string method, object arg)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			return true;
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// In this stub only the bool conversion sees a destroyed object as gone, unlike Unity,
		/// where == null is also true after Destroy.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Clones the object with its children and components into the running level.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// In this stub the rotation argument is ignored and the clone's turn is reset to zero,
			// unlike Unity, which applies the given rotation.
			GameObject clone = Clone((GameObject)original, null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.localEulerAngles = Vector3.zero;
			return clone;
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(original.name);
			clone.tag = original.tag;
			clone.activeSelf = original.activeSelf;
			clone.transform.parent = parent;
			clone.transform.CopyFrom(original.transform);
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				// In this stub MemberwiseClone copies fields shallowly, so references still point
				// into the original, unlike Unity, which remaps references within the cloned
				// hierarchy to the clones.
				Component copy = (Component)c.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).awoken = ((MonoBehaviour)copy).started = false;
				clone.components.Add(copy);
			}
			foreach (Transform child in original.transform)
				Clone(child.gameObject, clone.transform);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// In this stub the argument is cast to GameObject, so passing a component throws,
			// unlike Unity, which removes just that component.
			Engine.Destroy((GameObject)obj);
		}

		internal object Copy()
		{
			return MemberwiseClone();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public bool activeSelf { get; internal set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			// In this stub SetActive only sets the flag and calls no OnEnable or OnDisable, unlike
			// Unity.
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		internal IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					yield return (MonoBehaviour)c;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, true);
		}

		internal void SendMessage(string methodName, object value, bool requireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in Scripts())
				received |= Engine.Call(b, methodName, value);
			if (!received && requireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// In this stub enabled is a plain field, so changing it calls no OnEnable or OnDisable,
		/// unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Invoke(this, methodName, time, repeatRate);
		}
	}

	/// <summary>
	/// Position, scale and turn; the world position is the parent's plus the local one (the
	/// parent's turn and scale are left out). The turn is kept as the object's own three axes.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.gameObject.name == name);
		}

		/// <summary>
		/// Turns about z, then x, then y, as Unity's Euler angles do.
		/// </summary>
		public Vector3 localEulerAngles
		{
			get
			{
				float x = System.MathF.Asin(Mathf.Clamp(-forward.y, -1, 1));
				float y = System.MathF.Atan2(forward.x, forward.z);
				float z = System.MathF.Atan2(right.y, up.y);
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
			set
			{
				right = Euler(new Vector3(1, 0, 0), value);
				up = Euler(new Vector3(0, 1, 0), value);
				forward = Euler(new Vector3(0, 0, 1), value);
			}
		}

		public void Rotate(Vector3 axis, float angle)
		{
			Turn(right * axis.x + up * axis.y + forward * axis.z, angle);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			position = point + Spin(position - point, axis, angle);
			Turn(axis, angle);
		}

		public void Translate(float x, float y, float z)
		{
			position = position + right * x + up * y + forward * z;
		}

		internal void CopyFrom(Transform other)
		{
			localPosition = other.localPosition;
			localScale = other.localScale;
			right = other.right;
			up = other.up;
			forward = other.forward;
		}

		void Turn(Vector3 axis, float angle)
		{
			right = Spin(right, axis, angle);
			up = Spin(up, axis, angle);
			forward = Spin(forward, axis, angle);
		}

		static Vector3 Euler(Vector3 v, Vector3 angles)
		{
			v = Spin(v, new Vector3(0, 0, 1), angles.z);
			v = Spin(v, new Vector3(1, 0, 0), angles.x);
			return Spin(v, new Vector3(0, 1, 0), angles.y);
		}

		static float Degrees(float radians)
		{
			return (radians * 180 / System.MathF.PI + 360) % 360;
		}

		/// <summary>
		/// Turns v about the axis through the origin by angle degrees (Rodrigues' formula).
		/// </summary>
		static Vector3 Spin(Vector3 v, Vector3 axis, float angle)
		{
			float length = System.MathF.Sqrt(Vector3.Dot(axis, axis));
			if (length == 0)
				return v;
			Vector3 k = axis * (1 / length);
			float a = angle * System.MathF.PI / 180, cos = System.MathF.Cos(a);
			Vector3 cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			return v * cos + cross * System.MathF.Sin(a) + k * (Vector3.Dot(k, v) * (1 - cos));
		}
	}
}
