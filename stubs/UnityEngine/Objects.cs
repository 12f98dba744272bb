// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game's scripts call. The frame loop that drives
// them is Host.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>False once the object has been destroyed, as in the engine.</summary>
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>Clones a GameObject, or the GameObject of a component and returns the clone's
		/// matching component.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);

		public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;

		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name = "GameObject") : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene)
				Host.scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Host.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Host.Awake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() where T : Component => Tree().SelectMany(g => g.components.OfType<T>()).ToArray();

		/// <summary>This object and every descendant, depth first.</summary>
		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

		/// <summary>Calls the named method on every script of an active object; the host delivers
		/// taps, triggers, collisions and touches this way.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy || destroyed)
				return;
			foreach (Component c in components.ToArray())
				Host.Call(c, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag) => Host.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();

		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName, null));

		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.InvokeRepeating(this, methodName, time, repeatRate);
	}

	public sealed class Transform : Component
	{
		internal Vector3 localPosition;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Keeps the world position. A child of a prefab is kept out of the scene with it.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
				if (value != null && value.gameObject.prefab)
					Host.Prefab(gameObject);
			}
		}

		public void Translate(Vector3 translation) => position += translation;

		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
	}
}
