// Stand-in for the Unity engine, which is not here: a plain engine holding only the types and members that
// the scripts, the host's part (example/) and the tests call. Engine is the host's handle: it steps a frame
// and sends a player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<int> onLevel;
		internal static List<KeyCode> keys = new List<KeyCode>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static Vector3? guiClick;
		internal static int? level;
		static List<Routine> routines = new List<Routine>();
		static int frame;
		class Routine { public MonoBehaviour owner; public IEnumerator e; public float until; public int frame; }

		public static void Reset()
		{
			objects.Clear(); doomed.Clear(); routines.Clear(); keys.Clear(); GUI.drawn.Clear(); PlayerPrefs.values.Clear();
			onLevel = null; guiClick = null; level = null; frame = 0;
			Screen.width = 1920; Screen.height = 1080;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1;
			Application.loadedLevel = 0; Application.loadedLevelName = null;
		}

		public static void Step(float dt = 0.02f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			// In this stub Awake runs only on the first Step after a script is added, while Unity
			// calls Awake as soon as the component is added or instantiated.
			foreach (var m in Scripts(m => !m.awoken)) { m.awoken = true; m.Call("Awake"); }
			foreach (var m in Scripts(m => m.enabled && !m.started)) { m.started = true; m.Call("Start"); }
			foreach (var m in Scripts(m => m.enabled && m.started)) m.Call("Update");
			foreach (var r in routines.ToList())
				if (!r.owner) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.until) { routines.Remove(r); Run(r.owner, r.e); }
			GUI.drawn.Clear();
			foreach (var m in Scripts(m => m.enabled && m.started)) { GUI.matrix = Matrix4x4.identity; m.Call("OnGUI"); }
			keys.Clear(); guiClick = null;
			foreach (var g in doomed) Remove(g);
			doomed.Clear();
			if (level is int i)
			{
				level = null;
				foreach (var g in objects.ToList()) Remove(g);
				Application.loadedLevel = i;
				onLevel?.Invoke(i);
			}
		}

		public static void Click(GameObject g) => g.SendMessage("OnMouseDown");
		public static void Collide(GameObject g) => g.SendMessage("OnCollisionEnter");
		public static void KeyUp(KeyCode key) => keys.Add(key);
		public static void GuiClick(float x, float y) => guiClick = new Vector3(x, y, 0);

		internal static void Run(MonoBehaviour m, IEnumerator e)
		{
			if (e.MoveNext())
				routines.Add(new Routine { owner = m, e = e, frame = frame, until = Time.time + ((e.Current as WaitForSeconds)?.seconds ?? 0) });
		}

		static List<MonoBehaviour> Scripts(Func<MonoBehaviour, bool> f) => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(f).ToList();

		static void Remove(GameObject g)
		{
			foreach (Transform c in g.transform) Remove(c.gameObject);
			g.transform.parent = null;
			objects.Remove(g);
			g.dead = true;
			foreach (var c in g.components) c.dead = true;
		}
	}

	public class Object
	{
		internal bool dead;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => (object)o != null && !o.dead;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var o = (GameObject)original;
			var g = new GameObject(o.name + "(Clone)") { tag = o.tag };
			g.transform.position = position;
			g.transform.rotation = rotation;
			// Child objects are not copied, while Unity's Instantiate clones the whole hierarchy
			// under the original.
			foreach (var c in o.components.Where(c => !(c is Transform)))
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = g;
				if (k is MonoBehaviour m) m.awoken = m.started = false;
				g.components.Add(k);
			}
			return g;
		}

		/// <summary>
		/// Only a GameObject can be destroyed in this stub, and passing a component throws an
		/// invalid cast; Unity's Destroy also accepts a component and removes just that component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script handles is silently ignored in this stub, while Unity's
			// default RequireReceiver option reports an error.
			foreach (var m in components.OfType<MonoBehaviour>().ToList()) m.Call(methodName, value);
		}

		public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component[] GetComponentsInChildren(Type type) =>
			Tree(transform).SelectMany(t => t.gameObject.components).Where(type.IsInstanceOfType).ToArray();

		static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

		internal void Call(string method, object arg = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			if (m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e) StartCoroutine(e);
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent
		{
			get => up;
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}

		public Transform root => up == null ? this : up.root;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, OSXPlayer, WindowsPlayer, LinuxPlayer }

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static RuntimePlatform platform =>
			OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(int index) => Engine.level = index;
		/// <summary>
		/// The load happens at the end of the current Step, as it does for LoadLevel, while Unity
		/// loads asynchronously over later frames.
		/// </summary>
		public static void LoadLevelAsync(int index) => Engine.level = index;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Random
	{
		static System.Random source = new System.Random();
		public static float value => (float)source.NextDouble();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static List<string> drawn = new List<string>();

		static Rect Map(Rect r) =>
			new Rect(matrix.t.x + r.x * matrix.s.x, matrix.t.y + r.y * matrix.s.y, r.width * matrix.s.x, r.height * matrix.s.y);

		public static void Label(Rect position, string text) => drawn.Add("label " + Map(position) + " " + text);

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			var r = Map(position);
			drawn.Add("button " + r + " " + image?.name);
			if (!(Engine.guiClick is Vector3 c) || !r.Contains(c)) return false;
			Engine.guiClick = null;
			return true;
		}
	}

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float sqrMagnitude => x * x + y * y + z * z;
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Matrix4x4
	{
		internal Vector3 t, s;
		public static Matrix4x4 identity => new Matrix4x4 { s = new Vector3(1, 1, 1) };
		/// <summary>
		/// The rotation argument is ignored, so GUI.matrix only moves and scales rects; Unity's TRS
		/// also rotates.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { t = pos, s = s };
	}

	public struct Touch { }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { public float length; }

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
	}

	public class GUIText : Behaviour
	{
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float end = -1;
		public void Play() => end = Time.time + (clip ? clip.length : 0);
		public bool isPlaying => Time.time < end;
	}

	public enum QueueMode { CompleteOthers }

	// The clips are blank: each plays for one second, then the next queued one starts.
	public class Animation : Behaviour
	{
		Queue<string> queued = new Queue<string>();
		string clip;
		float end;
		/// <summary>
		/// The fade length is ignored and the new clip starts at once, while Unity blends over
		/// fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { queued.Clear(); Play(animation, Time.time); }
		public void PlayQueued(string animation, QueueMode queue)
		{
			if (!IsPlaying(clip)) Play(animation, Time.time);
			else queued.Enqueue(animation);
		}
		public bool IsPlaying(string name)
		{
			while (Time.time >= end && queued.Count > 0) Play(queued.Dequeue(), end);
			return clip == name && Time.time < end;
		}
		void Play(string animation, float start) { clip = animation; end = start + 1; }
	}

	public class Rigidbody : Component
	{
		public Vector3 position { get => transform.position; set => transform.position = value; }
	}

	public class ParticleAnimator : Component
	{
		Color[] colors = new Color[5];
		public Color[] colorAnimation { get => (Color[])colors.Clone(); set => colors = value; }
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class WWWForm { }

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}
}
