// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy, with
// the members the game's scripts call and what building a level in code needs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// False when null or destroyed.
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		// The object goes at the end of the frame.
		public static void Destroy(Object o) { Engine.destroying.Add(o); }

		// The first one on an active object.
		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		/// <summary>
		/// This stub accepts any string as a tag, whereas Unity throws when a tag that is not
		/// defined in its tag list is assigned.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			// The new component gets no Awake or OnEnable call, whereas Unity runs Awake at once;
			// Start comes later, from Engine.Frame.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		// The object itself, then all its descendants.
		public T[] GetComponentsInChildren<T>() { return transform.Tree().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray(); }
		/// <summary>
		/// Both this and GetComponentsInChildren search inactive descendants too, whereas Unity's
		/// versions skip inactive objects unless asked to include them.
		/// </summary>
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting it keeps the world position and rotation.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(Vector3 v, Space relativeTo) { position = position + (relativeTo == Space.Self ? rotation * v : v); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		// Turns +Z to the point, with world up.
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position, Vector3.up); }

		internal IEnumerable<Transform> Tree() { return new[] { this }.Concat(children.SelectMany(c => c.Tree())); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
	}

	// No sound device: it records that it played.
	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	// No navigation mesh: each frame it moves its object straight toward the destination at its speed.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		void Update()
		{
			if (destination == null)
				return;
			Vector3 way = destination.Value - transform.position;
			float step = speed * Time.deltaTime;
			// The agent moves at full speed from the first frame and never turns its object,
			// whereas Unity's agent accelerates and by default rotates toward its path.
			transform.position = way.magnitude <= step ? destination.Value : transform.position + way * (step / way.magnitude);
		}
	}
}
