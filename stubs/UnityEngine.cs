// Stand-in for the Unity engine (UnityEngine), which no registry serves: the objects, components and
// static classes that the scripts of src/ call, with the engine's frame (Engine.Frame) and level list
// (Engine.levels) that the host program drives. Nothing is drawn and no sound is made: a renderer has
// bounds and sorting, an AudioSource only knows that it plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			Engine.destroyQueue.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool activeSelf = true;
		public readonly Transform transform;
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)Attach (new Transform ());
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		/// <summary>Adds the script class of that name, as the game's scripts are all in this assembly.</summary>
		public Component AddComponent (string className) {
			return AddComponent (typeof(GameObject).Assembly.GetType (className));
		}

		/// <summary>Awake runs at once; Start runs before the component's first Update, on the next frame.</summary>
		public Component AddComponent (Type componentType) {
			Component component = Attach ((Component)Activator.CreateInstance (componentType, true));
			Engine.Call (component, "Awake");
			return component;
		}

		Component Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>Calls the method of that name on each script of this object; one that returns
		/// IEnumerator is started as a coroutine.</summary>
		public void SendMessage (string methodName) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				IEnumerator routine = Engine.Call (behaviour, methodName) as IEnumerator;
				if (routine != null) {
					behaviour.StartCoroutine (routine);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (this, routine);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = world;
			}
		}

		/// <summary>A child moves with its parent. Only the parent's position carries over: no
		/// object of the game has children under a turned or scaled parent.</summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		/// <summary>Moves the object; the game moves only objects that are not turned.</summary>
		public void Translate (Vector3 translation) {
			position = position + translation;
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles = eulerAngles + eulers;
		}
	}

	public class Camera : Component {
		public float orthographicSize = 5;

		/// <summary>The first camera among the active objects.</summary>
		public static Camera main {
			get { return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		/// <summary>An orthographic camera: its height of 2 * orthographicSize fills the screen's height.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position) {
			float pixels = Screen.height / (2 * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3 (Screen.width / 2f + offset.x * pixels, Screen.height / 2f + offset.y * pixels, offset.z);
		}
	}

	public class Renderer : Component {
		public int sortingOrder;
		public string sortingLayerName = "Default";

		/// <summary>A renderer with no mesh of its own is a point at its object.</summary>
		public virtual Bounds bounds { get { return new Bounds (transform.position, new Vector3 ()); } }
	}

	public class MeshRenderer : Renderer {
	}

	public class ParticleSystem : Component {
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	public class Sprite : Object {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode { Escape }

	public enum RuntimePlatform { LinuxPlayer, Android }

	/// <summary>The host sets the mouse and the held keys before each frame.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode> ();
		internal static bool mouseHeldLastFrame;
		internal static readonly HashSet<KeyCode> heldKeysLastFrame = new HashSet<KeyCode> ();

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseHeld && !mouseHeldLastFrame;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && !mouseHeld && mouseHeldLastFrame;
		}

		public static bool GetKey (KeyCode key) {
			return heldKeys.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return heldKeys.Contains (key) && !heldKeysLastFrame.Contains (key);
		}
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	public static class Application {
		public static RuntimePlatform platform;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			Engine.levelToLoad = index;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>The engine's frame loop and level list, driven by the host program.</summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		/// <summary>The build list: what builds each level's objects.</summary>
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static int levelToLoad = -1;
		static readonly List<(MonoBehaviour owner, IEnumerator body, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)> ();
		static float now;
		static int frameCount;

		/// <summary>Start once before the first Update, Update on active objects, the coroutines whose
		/// wait is over, then the destroys and the level load.</summary>
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			now += deltaTime;
			frameCount++;
			List<MonoBehaviour> behaviours = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeInHierarchy && !b.destroyed)) {
				Call (behaviour, "Update");
			}
			foreach (var routine in routines.ToList ()) {
				if (!routine.owner.gameObject.activeInHierarchy) {
					routines.Remove (routine);
				} else if (routine.frame < frameCount && routine.at <= now) {
					routines.Remove (routine);
					Resume (routine.owner, routine.body);
				}
			}
			if (levelToLoad >= 0) {
				objects.Where (o => o.transform.parent == null && !o.kept).ToList ().ForEach (Remove);
				levels [levelToLoad] ();
				levelToLoad = -1;
			}
			destroyQueue.ForEach (Remove);
			destroyQueue.Clear ();
			Input.mouseHeldLastFrame = Input.mouseHeld;
			Input.heldKeysLastFrame.Clear ();
			Input.heldKeysLastFrame.UnionWith (Input.heldKeys);
		}

		/// <summary>Runs a coroutine to its next yield; a WaitForSeconds delays the rest.</summary>
		internal static void Resume (MonoBehaviour owner, IEnumerator body) {
			if (body.MoveNext ()) {
				WaitForSeconds wait = body.Current as WaitForSeconds;
				routines.Add ((owner, body, now + (wait == null ? 0 : wait.seconds), frameCount));
			}
		}

		internal static object Call (Component component, string methodName) {
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return method == null ? null : method.Invoke (component, null);
		}

		static void Remove (Object target) {
			target.destroyed = true;
			GameObject gameObject = target as GameObject;
			if (gameObject == null) {
				((Component)target).gameObject.components.Remove ((Component)target);
				return;
			}
			gameObject.transform.children.ToList ().ForEach (child => Remove (child.gameObject));
			gameObject.transform.parent = null;
			gameObject.components.ForEach (component => component.destroyed = true);
			objects.Remove (gameObject);
		}
	}
}
