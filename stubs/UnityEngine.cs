// Stand-in for the Unity engine: the types and members the scripts use, and a frame loop (Engine) that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Only GameObjects can be copied here, and the rotation is ignored; Unity clones any
		/// Object and applies the rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Removal happens at once here, while Unity delays destruction until after the current
		/// frame's updates.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is Component component) {
				component.gameObject.components.Remove(component);
			} else {
				Engine.Remove((GameObject)obj);
			}
		}

		internal Object Clone() {
			return (Object)MemberwiseClone();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
		}

		/// <summary>
		/// The routine is only queued and is first advanced in the next frame's coroutine step,
		/// whereas Unity runs it to its first yield immediately.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			Engine.coroutines.Add((this, routine));
			return new Coroutine();
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Coroutine {
	}

	public class GameObject : Object {
		/// <summary>
		/// Any tag can be assigned here, while Unity throws for a tag that is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, gone;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			// Parent scale and rotation are ignored, and the world position is just the sum of
			// local positions up the chain, unlike Unity.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Translate(Vector3 translation) {
			position += translation;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds {
		public Vector3 size;
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		/// <summary>
		/// This picks the first active object with a Camera, while Unity looks for a camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float unit = 2 * orthographicSize / Screen.height;
			return transform.position + new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = ScreenToWorldPoint(position), direction = new Vector3(0, 0, 1) };
		}
	}

	public static class Screen {
		public static int width = 800, height = 1280;
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Each frame lasts a fixed 1/60 s scaled by timeScale, unlike Unity, which measures real
		/// frame time.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
		public static float time => (float)Engine.time;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static List<KeyCode> keys = new List<KeyCode>();
		public static List<Touch> touches = new List<Touch>();
		public static int touchCount => touches.Count;

		/// <summary>
		/// The button number is ignored, unlike in Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) {
			return mouseDown;
		}

		public static bool GetKey(KeyCode key) {
			return keys.Contains(key);
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public struct Touch {
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Space }

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		/// <summary>
		/// Mode and mass are ignored and the force is added straight to velocity; Unity divides by
		/// mass and, in Force mode, also scales by the time step.
		/// </summary>
		public void AddForce(Vector2 force, ForceMode2D mode) {
			velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
		}
	}

	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Vector2 point, float width, float height) {
			Vector3 centre = transform.position;
			return Math.Abs(point.x - centre.x) <= (size.x + width) / 2 && Math.Abs(point.y - centre.y) <= (size.y + height) / 2;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		/// <summary>
		/// The direction is ignored and the hit is the first enabled live collider containing the
		/// origin point, while Unity casts along the ray.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			return new RaycastHit2D { collider = Engine.Colliders().FirstOrDefault(c => c.Overlaps(origin, 0, 0)) };
		}
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			mainTextureOffset = offset;
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object {
		public Bounds bounds;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			Engine.Write("PlayOneShot " + clip.name);
		}
	}

	public class Animator : Behaviour {
	}

	public static class Handheld {
		public static void Vibrate() {
			Engine.Write("Vibrate");
		}
	}

	public static class Application {
		public static bool isEditor => false;

		public static void LoadLevel(string name) {
			Engine.level = name;
			Engine.Write("LoadLevel " + name);
		}

		public static void OpenURL(string url) {
			Engine.Write("OpenURL " + url);
		}
	}

	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Where(l => l.Contains('=')).Select(l => l.Split('=')).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) {
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		/// <summary>
		/// Every SetInt rewrites the file and only ints are stored, while Unity writes prefs to
		/// disk on quit or on Save.
		/// </summary>
		public static void SetInt(string key, int value) {
			Values[key] = value;
			File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() {
			values = new Dictionary<string, int>();
			File.Delete(path);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			// A message equal to the last line written is dropped, unlike Unity, which logs every
			// call.
			if (message.ToString() != Engine.last) {
				Engine.Write(message.ToString());
			}
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Social {
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI() {
			Active.ShowAchievementsUI();
		}
	}

	public class AndroidJavaObject {
		string className;
		List<string> calls = new List<string>();

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
			if (args.Length > 0) {
				calls.Add(string.Join(", ", args));
			}
		}

		/// <summary>
		/// No Java is called here: calls are recorded as text and Call&lt;T&gt; returns this same
		/// object, so ToString shows the whole chain.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) {
			Call(methodName, args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args) {
			if (methodName == "startActivity") {
				Engine.Write("startActivity " + args[0]);
			} else {
				calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			}
		}

		public T GetStatic<T>(string fieldName) {
			return (T)(typeof(T) == typeof(string) ? fieldName : (object)new AndroidJavaObject(fieldName));
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			return (T)(object)new AndroidJavaObject(methodName, args);
		}

		public override string ToString() {
			return (className + " " + string.Join(" ", calls)).Replace("\n", "\\n");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}

	/// <summary>
	/// The host's side of the engine: builds scenes through Build, runs frames of 1/60 s and carries out LoadLevel.
	/// </summary>
	public static class Engine {
		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}

		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> Build;
		internal static double time;
		internal static string last, level;
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

		public static void Load(string name) {
			objects.ForEach(o => o.gone = true);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			overlaps.Clear();
			Build(name);
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds * 60); i++) {
				Frame();
			}
		}

		public static void Frame() {
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Running()) {
				Begin(behaviour);
			}
			var touching = new HashSet<(Collider2D, Collider2D)>();
			foreach (Rigidbody2D body in Live<Rigidbody2D>().ToList()) {
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
				Collider2D own = body.GetComponent<Collider2D>();
				if (own == null || !own.enabled) {
					continue;
				}
				foreach (Collider2D other in Colliders().Where(c => c != own && c.Overlaps(own.transform.position, own.size.x, own.size.y)).ToList()) {
					touching.Add((own, other));
					if (!overlaps.Contains((own, other))) {
						body.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnTriggerEnter2D", other));
					}
				}
			}
			overlaps = touching;
			foreach (MonoBehaviour behaviour in Running()) {
				Begin(behaviour);
				Send(behaviour, "Update");
			}
			foreach (Invocation call in invokes.Where(c => c.due <= time + 1e-5).ToList()) {
				if (call.repeat > 0) {
					call.due += call.repeat;
				} else {
					invokes.Remove(call);
				}
				if (!call.target.gameObject.gone) {
					Send(call.target, call.method);
				}
			}
			foreach (var coroutine in coroutines.ToList()) {
				if (coroutine.owner.gameObject.gone || !coroutine.routine.MoveNext()) {
					coroutines.Remove(coroutine);
				}
			}
			Input.mouseDown = false;
			Input.keys.Clear();
			Input.touches.Clear();
			if (level != null) {
				string name = level;
				level = null;
				Load(name);
			}
		}

		internal static void Write(string line) {
			last = line;
			Console.WriteLine(line);
		}

		internal static IEnumerable<Collider2D> Colliders() {
			return Live<Collider2D>().Where(c => c.enabled);
		}

		internal static GameObject Copy(GameObject original, Transform parent) {
			var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where(c => !(c is Transform))) {
				var clone = (Component)component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		internal static void Remove(GameObject gameObject) {
			gameObject.transform.children.ToList().ForEach(c => Remove(c.gameObject));
			gameObject.transform.parent = null;
			gameObject.gone = true;
			objects.Remove(gameObject);
		}

		static IEnumerable<T> Live<T>() {
			return objects.ToList().Where(o => !o.gone && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>().ToList());
		}

		static IEnumerable<MonoBehaviour> Running() {
			return Live<MonoBehaviour>().Where(b => b.enabled);
		}

		static void Begin(MonoBehaviour behaviour) {
			if (!behaviour.started) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
		}

		static void Send(MonoBehaviour behaviour, string method, params object[] args) {
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}
}

namespace UnityEngine.UI {
}
