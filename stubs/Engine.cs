// Stand-in for the Unity engine's player loop and its static services (see shared/ENGINE.md): not Unity's code.
// The host registers scene builders, sets the held keys and the mouse, runs frames and reads what the GUI drew.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();

		public static readonly HashSet<string> Held = new HashSet<string>();

		// Pixels from the bottom left.
		public static Vector3 Mouse;

		// What the GUI drew in the last frame, a line each.
		public static List<string> Drawn = new List<string>();

		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<GameObject> destroyDue = new List<GameObject>();
		internal static HashSet<string> wasHeld = new HashSet<string>();
		internal static string levelDue;
		internal static int frame;

		static List<string> drawing = new List<string>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
		}

		static double Now => frame * (double)Time.deltaTime;

		// Builds the scene afresh; only what DontDestroyOnLoad kept stays.
		public static void Load(string name)
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			if (!Scenes.TryGetValue(name, out System.Action build))
			{
				Debug.Log("Level '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in live.Where(g => !g.kept).ToList())
				Remove(go);
			touching.Clear();
			List<GameObject> kept = live.ToList();
			build();
			foreach (GameObject go in live.Except(kept).ToList())
				Awake(go);
		}

		// Keeps an object that the builder made out of the running set: a prefab.
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.transform.Tree())
				live.Remove(t.gameObject);
			return go;
		}

		public static void Frame()
		{
			frame++;
			List<MonoBehaviour> scripts = Live<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in scripts.Where(b => !b.started))
			{
				b.started = true;
				if (Invoke(b, Method(b, "Start"), null) is IEnumerator steps)
					Step(new Routine { owner = b, steps = steps });
			}
			foreach (MonoBehaviour b in scripts)
				Call(b, "Update", null);
			foreach (Routine r in routines.Where(r => r.due <= Now + 1e-6).ToList())
				Step(r);
			Simulate();
			drawing = new List<string>();
			foreach (MonoBehaviour b in Live<MonoBehaviour>().ToList())
				Call(b, "OnGUI", null);
			Drawn = drawing;
			foreach (GameObject go in destroyDue.ToList())
				foreach (Transform t in go.transform.Tree().ToList())
					Remove(t.gameObject);
			destroyDue.Clear();
			wasHeld = new HashSet<string>(Held);
			if (levelDue != null)
			{
				string name = levelDue;
				levelDue = null;
				Load(name);
			}
		}

		static void Step(Routine r)
		{
			routines.Remove(r);
			bool more = false;
			if (r.owner)
				try { more = r.steps.MoveNext(); }
				catch (System.Exception e) { Debug.Log(e); }
			if (!more) return;
			r.due = Now + (r.steps.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
			routines.Add(r);
		}

		// Moves the rigidbodies, then tells the boxes that start or stop touching.
		static void Simulate()
		{
			foreach (Rigidbody rb in Live<Rigidbody>())
			{
				// Bodies move only by their velocity here: nothing rotates them and overlapping
				// boxes are not pushed apart, whereas Unity's physics resolves contacts. Scripts
				// get the messages only.
				if (rb.useGravity) rb.velocity.y -= 9.81f * Time.deltaTime;
				rb.position += rb.velocity * Time.deltaTime;
			}
			List<BoxCollider> boxes = Live<BoxCollider>().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Two triggers never report each other here, though Unity sends trigger
					// messages between two trigger colliders when one has a Rigidbody.
					if (a.isTrigger && b.isTrigger || ra == rb) continue;
					Vector3 d = a.Middle - b.Middle, reach = a.Half + b.Half;
					if (System.MathF.Abs(d.x) <= reach.x && System.MathF.Abs(d.y) <= reach.y && System.MathF.Abs(d.z) <= reach.z)
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)))
				Touch(a, b, "Enter");
			foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
				Touch(a, b, "Exit");
			touching = now;
		}

		static void Touch(Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
			{
				string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
				object about = trigger ? other : new Collision { collider = other };
				self.gameObject.SendMessage(message, about, SendMessageOptions.DontRequireReceiver);
				Rigidbody body = self.attachedRigidbody;
				if (body != null && body.gameObject != self.gameObject)
					body.gameObject.SendMessage(message, about, SendMessageOptions.DontRequireReceiver);
			}
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = Root(original);
			GameObject copy = Clone(source.transform, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Transform t in copy.transform.Tree().ToList())
				Awake(t.gameObject);
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		static GameObject Clone(Transform source, Transform parent)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag };
			Transform t = go.transform;
			t.parent = parent;
			t.localPosition = source.localPosition;
			t.localRotation = source.localRotation;
			t.localScale = source.localScale;
			foreach (Component c in source.gameObject.components.Skip(1))
			{
				Component copy = c.Copy();
				copy.gameObject = go;
				if (copy is MonoBehaviour b) b.started = false;
				go.components.Add(copy);
			}
			foreach (Transform child in source.children.ToList())
				Clone(child, t);
			return go;
		}

		internal static GameObject Root(Object o) => o as GameObject ?? ((Component)o).gameObject;

		internal static IEnumerable<T> Live<T>() => live.ToList().SelectMany(g => g.components.OfType<T>());

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			live.Remove(go);
		}

		static void Awake(GameObject go)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				Call(b, "Awake", null);
		}

		static MethodInfo Method(MonoBehaviour b, string name)
		{
			(System.Type, string) key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		// Calls the script's method if it has one, and says whether it had.
		internal static bool Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b, name);
			if (m == null || !b) return false;
			Invoke(b, m, value);
			return true;
		}

		// A script's exception is logged, and the frame goes on.
		static object Invoke(MonoBehaviour b, MethodInfo m, object value)
		{
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
		}

		internal static void Draw(string kind, Rect r, string text) =>
			drawing.Add(kind + " " + r.x + "," + r.y + " " + r.width + "x" + r.height + " " + text?.Replace("\n", "\\n"));
	}

	public enum KeyCode { Mouse0 }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Input
	{
		public static Vector3 mousePosition => Engine.Mouse;

		public static bool GetKey(string name) => Engine.Held.Contains(name);
		public static bool GetKeyDown(string name) => Engine.Held.Contains(name) && !Engine.wasHeld.Contains(name);
		public static bool GetKeyUp(string name) => !Engine.Held.Contains(name) && Engine.wasHeld.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
		public static bool GetKeyUp(KeyCode key) => GetKeyUp(Name(key));

		static string Name(KeyCode key) => key.ToString().ToLowerInvariant();

		static float Axis(string positive, string negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);

		/// <summary>
		/// Any name other than Horizontal reads the held up and down keys here, while Unity's axes
		/// come from its input settings and an unknown name throws.
		/// </summary>
		public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Axis("right", "left") : Axis("up", "down");
	}

	// Draws by recording: a label or button and its rect, with its text or its texture's name.
	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style = null) => Engine.Draw("label", position, text);

		public static void Label(Rect position, Texture image, GUIStyle style = null) => Engine.Draw("label", position, image?.name);

		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			Engine.Draw("button", position, text);
			// Returns true in the frame mouse0 goes down inside the rect, while Unity's button
			// reports a click on release.
			return Input.GetKeyDown(KeyCode.Mouse0) && position.Contains(new Vector3(Engine.Mouse.x, Screen.height - Engine.Mouse.y, 0));
		}

		public static bool Button(Rect position, Texture image, GUIStyle style = null) => Button(position, image?.name);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768, where Unity gives the real window size.
		/// </summary>
		public static int width => 1024;

		public static int height => 768;

		public static bool fullScreen { get; set; }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly a sixtieth of a second here, while Unity measures the real
		/// time of the last frame.
		/// </summary>
		public static float deltaTime => 1 / 60f;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.levelDue = name;
	}

	public static class RenderSettings
	{
		public static bool fog;

		public static Color fogColor;

		public static float fogDensity;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
