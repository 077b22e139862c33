// Stand-in for the Unity engine (UnityEngine): objects, components and the frame loop the host drives.
// Plain stand-in: no rendering, physics or assets; positions ignore parent rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Destruction happens at once here and calls no OnDestroy, while Unity defers it to the
		/// end of the current frame and then calls OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Component c = obj as Component;
			if (c != null)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				Engine.StopCoroutines(c);
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.parent = null;
				foreach (GameObject g in go.Hierarchy())
				{
					Engine.objects.Remove(g);
					foreach (Component comp in g.components)
					{
						comp.destroyed = true;
						Engine.StopCoroutines(comp);
					}
				}
			}
		}

		/// <summary>
		/// Copies the GameObject with its children and its components' public fields; references into the copied
		/// hierarchy point at the copies, as Unity does.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (GameObject g in source.Hierarchy())
			{
				foreach (Component c in g.components)
				{
					if (c is Transform)
					{
						continue;
					}
					Component to = (Component)map[c];
					// Only public fields are copied here, while Unity also copies private fields
					// marked SerializeField.
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						f.SetValue(to, Remap(f.GetValue(c), map));
					}
				}
			}
			if (!Engine.loading)
			{
				Engine.Awaken(copy);
			}
			return original is GameObject ? copy : (Object)map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.active = source.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
				}
			}
			foreach (Transform child in source.transform.children.ToList())
			{
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null)
			{
				return null;
			}
			object mapped;
			if (map.TryGetValue(value, out mapped))
			{
				return mapped;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(array.GetValue(i), map), i);
				}
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			if (value)
			{
				Engine.Awaken(this);
			}
			else
			{
				// No OnDisable is called here, unlike Unity, which calls it on each enabled script
				// that goes inactive.
				foreach (GameObject g in Hierarchy())
				{
					foreach (Component c in g.components)
					{
						Engine.StopCoroutines(c);
					}
				}
			}
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return Hierarchy().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = (T)Attach(new T());
			// Only Awake is called here, while Unity also calls OnEnable on a new component of an
			// active object.
			if (!Engine.loading && activeInHierarchy)
			{
				Engine.Awake(c);
			}
			return c;
		}

		/// <summary>
		/// Unity gives a component's serialized arrays and lists as empty, never null.
		/// </summary>
		internal Component Attach(Component c)
		{
			c.gameObject = this;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) == null && f.FieldType.IsArray)
				{
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
				else if (f.GetValue(c) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
				{
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			}
			components.Add(c);
			return c;
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
			{
				foreach (GameObject g in child.gameObject.Hierarchy())
				{
					yield return g;
				}
			}
		}

		/// <summary>
		/// Active objects only; a name with slashes is a path from a root object.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject g in Engine.objects)
			{
				if (g.name == path[path.Length - 1] && g.activeInHierarchy && g.PathEndsWith(path))
				{
					return g;
				}
			}
			return null;
		}

		bool PathEndsWith(string[] path)
		{
			Transform t = transform;
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
			{
				if (t == null || t.gameObject.name != path[i])
				{
					return false;
				}
			}
			return true;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>
		/// Calls the method, private ones too, on every script of this object; says so when none has it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToList())
			{
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
				if (m != null && m.GetParameters().Length <= 1)
				{
					received = true;
					Engine.Call(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal bool destroyed;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// The world rotation is just the local rotation here, while Unity combines it with the
		/// parents' rotations.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		/// <summary>
		/// Keeps the world position, as Unity does.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = p;
			}
		}

		public void Translate(Vector3 translation)
		{
			// This adds to the local position along the parent's axes, while Unity by default
			// moves along the object's own rotated axes.
			localPosition += translation;
		}

		public void Rotate(float x, float y, float z)
		{
			localRotation.eulerAngles += new Vector3(x, y, z);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field here, so setting it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs to the first yield at once; then resumes each frame, or once a WaitForSeconds has passed, until the
		/// object goes inactive.
		/// </summary>
		public object StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
			// This returns null here, while Unity returns a Coroutine handle that can be passed to
			// StopCoroutine.
			return null;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = Engine.FindMethod(GetType(), methodName), due = Time.time + time, rate = repeatRate, frame = Engine.frameCount });
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>
	/// Prints what it plays instead of playing it.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			if (!mute)
			{
				Console.WriteLine("[sound] " + name);
			}
		}

		public void Stop()
		{
			if (isPlaying && !mute)
			{
				Console.WriteLine("[sound] " + name + " stops");
			}
			isPlaying = false;
		}
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(string name) { this.name = name; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		/// <summary>
		/// This is internal here, so scripts cannot read it, while Unity exposes unscaledDeltaTime
		/// publicly.
		/// </summary>
		internal static float unscaledDeltaTime;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static List<Touch> touches = new List<Touch>();
		internal static List<KeyCode> keys = new List<KeyCode>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed sizes here, while Unity reports the real screen.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		/// <summary>
		/// max is excluded, as in Unity.
		/// </summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max is never returned here, while Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Resources
	{
		/// <summary>
		/// No assets here: a blank placeholder texture named as asked.
		/// </summary>
		public static Object Load(string path) { return new Texture(path); }
		/// <summary>
		/// This does nothing here, while Unity frees unreferenced assets and returns an
		/// AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// This is a fixed, writable value here, while Unity's is a read-only property that reports
		/// the device's network.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// This only raises the flag the host reads through Engine.Quitting, while Unity ends the
		/// running player.
		/// </summary>
		public static void Quit() { Engine.quitting = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	/// <summary>
	/// The engine's own part that the host drives: load a scene, step frames, quit.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1 / 60f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invoke> invokes = new List<Invoke>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<Component> awoken = new HashSet<Component>();
		static HashSet<Component> started = new HashSet<Component>();
		internal static bool loading;
		internal static bool quitting;
		internal static int frameCount;

		public static bool Quitting { get { return quitting; } }
		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

		internal class Invoke
		{
			public MonoBehaviour owner;
			public MethodInfo method;
			public float due;
			public float rate;
			public int frame;
		}

		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float due;
			public int frame;
		}

		/// <summary>
		/// Starts a new scene: build makes its objects, then every active object gets Awake; Start comes before
		/// its first Update.
		/// </summary>
		public static void LoadScene(Action build)
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			awoken.Clear();
			started.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			quitting = false;
			loading = true;
			build();
			loading = false;
			foreach (GameObject g in objects.ToList())
			{
				if (g.transform.parent == null)
				{
					Awaken(g);
				}
			}
		}

		/// <summary>
		/// Takes the object and its children out of the scene, to be copied by Instantiate.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.Hierarchy())
			{
				objects.Remove(g);
			}
			return go;
		}

		/// <summary>
		/// One frame of 1/60 s with this frame's touches and keys.
		/// </summary>
		public static void Frame(IEnumerable<Touch> touches, IEnumerable<KeyCode> keys)
		{
			Input.touches = touches.ToList();
			Input.keys = keys.ToList();
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			frameCount++;
			List<MonoBehaviour> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in live.Where(b => !started.Contains(b)).ToList())
			{
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					started.Add(b);
					Call(b, FindMethod(b.GetType(), "Start"), null);
				}
			}
			foreach (MonoBehaviour b in live.Where(b => started.Contains(b)))
			{
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					Call(b, FindMethod(b.GetType(), "Update"), null);
				}
			}
			foreach (Invoke i in invokes.ToList())
			{
				if (i.due <= Time.time && i.frame < frameCount && !i.owner.destroyed && objects.Contains(i.owner.gameObject))
				{
					i.due += i.rate;
					Call(i.owner, i.method, null);
				}
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.due <= Time.time && c.frame < frameCount && coroutines.Remove(c))
				{
					Resume(c);
				}
			}
			Input.touches.Clear();
			Input.keys.Clear();
		}

		internal static void Awaken(GameObject go)
		{
			if (loading || !objects.Contains(go) || !go.activeInHierarchy)
			{
				return;
			}
			foreach (GameObject g in go.Hierarchy().Where(g => g.activeInHierarchy).ToList())
			{
				foreach (Component c in g.components.ToList())
				{
					Awake(c);
					if (c is MonoBehaviour)
					{
						// OnEnable is called here even on a script whose enabled is false, while
						// Unity skips disabled scripts.
						Call(c, FindMethod(c.GetType(), "OnEnable"), null);
					}
				}
			}
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour && awoken.Add(c))
			{
				Call(c, FindMethod(c.GetType(), "Awake"), null);
			}
		}

		internal static void Resume(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(c.owner, e);
				return;
			}
			if (more)
			{
				WaitForSeconds wait = c.routine.Current as WaitForSeconds;
				c.due = Time.time + (wait == null ? 0 : wait.seconds);
				c.frame = frameCount;
				coroutines.Add(c);
			}
		}

		internal static void StopCoroutines(Component owner)
		{
			coroutines.RemoveAll(c => c.owner == owner);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				if (m != null)
				{
					return m;
				}
			}
			return null;
		}

		/// <summary>
		/// An exception in a script is logged and the frame goes on, as in Unity.
		/// </summary>
		internal static void Call(Component target, MethodInfo method, object[] args)
		{
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(target, e.InnerException);
			}
		}

		static void Report(Component target, Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + " on " + target.name + ")");
		}
	}
}
