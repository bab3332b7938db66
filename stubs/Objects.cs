// Stand-in for the Unity engine's objects and components (see shared/ENGINE.md): not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		internal virtual bool Gone => destroyed;

		// A destroyed object, like null, is false.
		public static implicit operator bool(Object o) => (object)o != null && !o.Gone;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);

		/// <summary>
		/// Only a GameObject may be passed here: a component fails the cast, where Unity removes
		/// just that component. The object and its children leave at the end of the frame.
		/// </summary>
		public static void Destroy(Object o) => Engine.destroyDue.Add((GameObject)o);

		public static void DontDestroyOnLoad(Object o)
		{
			foreach (Transform t in Engine.Root(o).transform.Tree())
				t.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal bool kept;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.live.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake runs for a script added this way, since Awake runs only when a scene loads
			// or a copy is made. Unity calls it at once.
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component[] GetComponentsInChildren(System.Type type) =>
			transform.Tree().SelectMany(t => t.gameObject.components).Where(type.IsInstanceOfType).ToArray();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.live.FirstOrDefault(g => g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal override bool Gone => gameObject.destroyed;

		public Transform transform => gameObject.transform;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public Renderer renderer => gameObject.GetComponent<Renderer>();

		public Rigidbody rigidbody => gameObject.rigidbody;

		public AudioSource audio => gameObject.GetComponent<AudioSource>();

		public Component GetComponent(System.Type type) => gameObject.GetComponent(type);

		public Component[] GetComponentsInChildren(System.Type type) => gameObject.GetComponentsInChildren(type);

		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Vector3 localScale = new Vector3(1, 1, 1);

		Quaternion local = Quaternion.identity;

		Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

		public Quaternion localRotation { get => local; set => local = value.Normalized(); }

		// Set, it keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? local : parent.rotation * local;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public Vector3 up => rotation * new Vector3(0, 1, 0);

		internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + local * Vector3.Scale(localScale, point);
			return parent == null ? p : parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(local) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(x, y, z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Vector3 move = new Vector3(x, y, z);
			position += relativeTo == Space.Self ? rotation * move : move;
		}

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		internal IEnumerable<Transform> Tree() => children.SelectMany(c => c.Tree()).Prepend(this);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] points = new Vector3[0];

		public void SetVertexCount(int count) => points = new Vector3[count];

		public void SetPosition(int index, Vector3 position) => points[index] = position;
	}

	// The host's speaker: a sound is a printed line.
	public class AudioSource : Component
	{
		public float volume = 1, pitch = 1;

		public void Play() => System.Console.WriteLine("(sound) " + name);
	}

	public class Camera : Component
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public bool useGravity = true, freezeRotation;

		public float mass = 1;

		public Vector3 position { get => transform.position; set => transform.position = value; }

		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

		public void AddForce(Vector3 force) => velocity += force * (Time.deltaTime / mass);

		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

		public void AddRelativeForce(Vector3 force) => AddForce(rotation * force);
	}

	public class Collider : Component
	{
		public bool isTrigger;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null) return t.rigidbody;
				return null;
			}
		}
	}

	// Taken as a world-aligned box: its centre follows the object, its size the object's scale.
	public class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3(1, 1, 1);

		internal Vector3 Middle => transform.TransformPoint(center);

		internal Vector3 Half
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2;
				return new Vector3(System.MathF.Abs(s.x), System.MathF.Abs(s.y), System.MathF.Abs(s.z));
			}
		}
	}

	// The car's physics is not run: rpm and steerAngle are what the scene sets.
	public class WheelCollider : Collider
	{
		public Vector3 center;

		public float radius, suspensionDistance, steerAngle, rpm;
	}

	public class Collision
	{
		public Collider collider;

		public Transform transform => collider.transform;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// The nearest non-trigger box that the ray enters within the distance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Engine.Live<BoxCollider>().Where(b => !b.isTrigger))
			{
				Vector3 o = origin - box.Middle, h = box.Half;
				float enter = 0, leave = distance;
				for (int k = 0; k < 3; k++)
				{
					if (System.MathF.Abs(d[k]) < 1e-6f)
					{
						if (System.MathF.Abs(o[k]) > h[k]) leave = -1;
						continue;
					}
					float t1 = (-h[k] - o[k]) / d[k], t2 = (h[k] - o[k]) / d[k];
					enter = System.MathF.Max(enter, System.MathF.Min(t1, t2));
					leave = System.MathF.Min(leave, System.MathF.Max(t1, t2));
				}
				if (enter <= leave && enter < nearest) nearest = enter;
			}
			hitInfo = new RaycastHit { point = origin + d * nearest };
			return nearest != float.MaxValue;
		}
	}

	public class Terrain : Component
	{
		public TerrainData terrainData;
	}

	public class TerrainData : Object
	{
		float[,] heights = new float[0, 0];

		public Vector3 size;

		public int heightmapResolution { get => heights.GetLength(1); set => heights = new float[value, value]; }

		public int heightmapWidth => heights.GetLength(1);

		public int heightmapHeight => heights.GetLength(0);

		// Values of 0..1, [y, x].
		public float[,] GetHeights(int xBase, int yBase, int width, int height)
		{
			if (xBase < 0 || yBase < 0 || xBase + width > heightmapWidth || yBase + height > heightmapHeight)
				throw new System.ArgumentException("Trying to access out-of-bounds terrain height information.");
			float[,] result = new float[height, width];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					result[y, x] = heights[yBase + y, xBase + x];
			return result;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored here, while Unity creates a texture of that size.
		/// </summary>
		public Texture2D(int width, int height)
		{
		}
	}

	public class GUIStyle
	{
	}
}
