// Stand-in for the Unity engine, which is not rebuilt here: the members that the game's scripts
// call, plain, with Unity's object lifecycle and frame order. The screen is blank and no scene is
// loaded from a file. Application.RunFrames is the one member that Unity lacks: it plays the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal virtual bool Alive { get { return true; } }

		static bool IsNull(Object o) { return (object)o == null || !o.Alive; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static GameObject Instantiate(GameObject original)
		{
			// The clone is a new empty object with only the name and position, while Unity's
			// Instantiate copies every component and child of the original.
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = original.transform.position;
			return clone;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		/// <summary>
		/// Destruction is immediate here, with OnDisable and OnDestroy run at once, while Unity
		/// delays it until after the current Update loop.
		/// </summary>
		public static void Destroy(Object target)
		{
			GameObject go = target as GameObject;
			if (go != null) {
				foreach (Component c in go.components.ToArray())
					go.Remove(c);
				go.destroyed = true;
				GameObject.all.Remove(go);
			} else if (target is Component) {
				((Component)target).gameObject.Remove((Component)target);
			}
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool destroyed, kept;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; }
		public GameObject gameObject { get { return this; } }
		internal override bool Alive { get { return !destroyed; } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf || destroyed)
				return;
			activeSelf = value;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null)
					continue;
				if (value)
					b.Wake();
				if (b.enabled)
					b.Call(value ? "OnEnable" : "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			Serialize(c);
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeSelf) {
				b.Wake();
				b.Call("OnEnable");
			}
			return c;
		}

		// Public fields as Unity's serializer leaves them after a scene load: arrays are never null,
		// and a [Serializable] class of the game's, alone or in an array slot, is a new instance.
		static void Serialize(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				Type t = f.FieldType;
				if (t.IsArray) {
					Array a = (Array)f.GetValue(c) ?? Array.CreateInstance(t.GetElementType(), 0);
					for (int i = 0; i < a.Length && Serialized(t.GetElementType()); i++)
						if (a.GetValue(i) == null)
							a.SetValue(Activator.CreateInstance(t.GetElementType()), i);
					f.SetValue(c, a);
				} else if (Serialized(t) && f.GetValue(c) == null) {
					f.SetValue(c, Activator.CreateInstance(t));
				}
			}
		}

		static bool Serialized(Type t)
		{
			return t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && t.Assembly == typeof(Object).Assembly && !typeof(Object).IsAssignableFrom(t);
		}

		internal void Remove(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeSelf && b.enabled)
				b.Call("OnDisable");
			if (b != null && b.awoken)
				b.Call("OnDestroy");
			components.Remove(c);
			c.removed = true;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add(c as T);
			return found.ToArray();
		}

		/// <summary>
		/// A message that no component handles is dropped silently here, while Unity's SendMessage
		/// logs an error by default when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				c.Call(methodName, value);
		}

		public static GameObject Find(string name)
		{
			return all.Find(go => go.activeSelf && go.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool removed;
		internal override bool Alive { get { return !removed && gameObject.Alive; } }
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		internal void Call(string method, object value = null)
		{
			for (Type t = GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m == null)
					continue;
				ParameterInfo[] p = m.GetParameters();
				object result = m.Invoke(this, p.Length == 0 ? null : new object[] { p[0].ParameterType == typeof(float) ? Convert.ToSingle(value) : value });
				if (result is IEnumerator && this is MonoBehaviour)
					((MonoBehaviour)this).StartCoroutine((IEnumerator)result);
				return;
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Wake()
		{
			if (!awoken) {
				awoken = true;
				Call("Awake");
			}
		}

		public void Invoke(string methodName, float time)
		{
			Application.invokes.Add(new Application.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Application.invokes.RemoveAll(p => p.owner == this && p.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Application.Pending step = new Application.Pending { owner = this, routine = routine };
			Application.Step(step);
			return new Coroutine();
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}

	public static class Application
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due, since;
			public bool endOfFrame;
		}

		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Pending> routines = new List<Pending>();
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Unload();
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Unload();
		}

		// Scenes are not written: a load destroys what was not kept, and loads nothing.
		static void Unload()
		{
			Debug.Log("LoadLevel " + loadedLevel + " " + loadedLevelName);
			foreach (GameObject go in GameObject.all.ToArray())
				if (!go.kept)
					Object.Destroy(go);
		}

		// A coroutine runs to its next yield; yield null and WaitForSeconds resume in a later frame,
		// WaitForEndOfFrame at the end of this one.
		internal static void Step(Pending p)
		{
			if (!p.owner || !p.owner.gameObject.activeSelf || !p.routine.MoveNext())
				return;
			object yielded = p.routine.Current;
			p.since = Time.time;
			p.due = Time.time + (yielded is WaitForSeconds ? ((WaitForSeconds)yielded).seconds : 0f);
			p.endOfFrame = yielded is WaitForEndOfFrame;
			routines.Add(p);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && c && go.activeSelf && ((MonoBehaviour)c).enabled)
						yield return (MonoBehaviour)c;
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Pending p in routines.ToArray())
				if (p.endOfFrame == endOfFrame && (endOfFrame || p.since < Time.time && p.due <= Time.time + 0.0001f)) {
					routines.Remove(p);
					Step(p);
				}
		}

		/// <summary>
		/// Not a Unity member: plays the host, running frames of frameTime seconds for the given span
		/// of game time (Start, Update, Invokes, coroutines, LateUpdate, camera render, end of frame).
		/// </summary>
		public static void RunFrames(float seconds, float frameTime = 0.02f)
		{
			Time.deltaTime = frameTime;
			for (int frame = Mathf.RoundToInt(seconds / frameTime); frame > 0; frame--) {
				Time.time += frameTime;
				foreach (MonoBehaviour b in Running())
					if (!b.started) {
						b.started = true;
						b.Call("Start");
					}
				foreach (MonoBehaviour b in Running())
					b.Call("Update");
				foreach (Pending p in invokes.ToArray())
					if (p.due <= Time.time + 0.0001f) {
						invokes.Remove(p);
						if (p.owner)
							p.owner.Call(p.method);
					}
				Resume(false);
				foreach (MonoBehaviour b in Running())
					b.Call("LateUpdate");
				foreach (MonoBehaviour b in Running())
					if (b.GetComponent<Camera>() != null) {
						b.Call("OnPreRender");
						b.Call("OnPostRender");
					}
				Resume(true);
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, while Unity writes PlayerPrefs to disk so
		/// they survive a restart.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes here, while Unity reports the real screen or window.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen = true;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		/// <summary>
		/// Here t is not clamped, unlike Unity's Vector3.Lerp, which clamps it to 0 to 1, so a t of
		/// 1.5 lands past b.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
		public static float Clamp01(float value) { return Math.Max(0f, Math.Min(1f, value)); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;
		// No parents here, so the local position is the position.
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class Collider2D : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// Rect and pivot are ignored here, while Unity cuts the sprite from that rectangle of
			// the texture and places its pivot.
			return new Sprite { texture = texture };
		}
	}

	public enum TextureFormat
	{
		RGB24,
		RGBA32
	}

	public class Texture : Object
	{
	}

	/// <summary>
	/// Pixels are four bytes each. EncodeToPNG gives this stand-in's own plain form (width and
	/// height, then the pixels), not a PNG; LoadImage reads that form back.
	/// </summary>
	public class Texture2D : Texture
	{
		public int width, height;
		internal byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipmap = true, bool linear = false)
		{
			Resize(width, height);
		}

		void Resize(int w, int h)
		{
			width = w;
			height = h;
			pixels = new byte[w * h * 4];
		}

		// The screen is blank: every pixel read from it is opaque black.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = destY; y < height && y - destY < source.height; y++)
				for (int x = destX; x < width && x - destX < source.width; x++)
					pixels[(y * width + x) * 4 + 3] = 255;
		}

		/// <summary>
		/// Apply does nothing here, where pixels live only in the array, while Unity uploads
		/// changed pixels to the GPU.
		/// </summary>
		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			byte[] data = new byte[8 + pixels.Length];
			BitConverter.GetBytes(width).CopyTo(data, 0);
			BitConverter.GetBytes(height).CopyTo(data, 4);
			pixels.CopyTo(data, 8);
			return data;
		}

		public bool LoadImage(byte[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			Resize(BitConverter.ToInt32(data, 0), BitConverter.ToInt32(data, 4));
			Array.Copy(data, 8, pixels, 0, pixels.Length);
			return true;
		}
	}

	public class RenderTexture : Texture
	{
		/// <summary>
		/// All three arguments are ignored here, so the texture has no size or depth, while Unity's
		/// constructor sets both.
		/// </summary>
		public RenderTexture(int width, int height, int depth) { }
	}

	public class GUITexture : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;
	}

	public static class GL
	{
		public static bool invertCulling;
		public static void SetRevertBackfacing(bool revertBackFaces) { invertCulling = revertBackFaces; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// Here this is a writable field that only Play, PlayDelayed and Stop change, while in
		/// Unity it is read-only and turns false on its own when a clip ends.
		/// </summary>
		public bool isPlaying;

		public void Play() { PlayDelayed(0f); }
		/// <summary>
		/// Only logs and marks the source playing, and no sound is made.
		/// </summary>
		public void PlayDelayed(float delay)
		{
			isPlaying = true;
			Debug.Log("Play " + (clip ? clip.name : "nothing") + " in " + delay + " s");
		}
		public void Stop() { isPlaying = false; }
	}
}

namespace UnityEngine.SocialPlatforms
{
}
