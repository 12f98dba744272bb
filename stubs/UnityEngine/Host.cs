// Stand-in for the part of the Unity engine that hosts the scripts: the scene, level loading,
// the frame loop (fixed 0.02 s steps), messages found by reflection, coroutines, InvokeRepeating,
// delayed Destroy, clones of prefabs and the physics step. The example and the tests use it to do
// what the editor and a device would: build a scene, run frames, deliver taps and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Every object of the loaded scene, children included, in creation order.</summary>
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Routine> invokes = new List<Routine>();
		static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;
		static string pendingLevel;
		const double Epsilon = 1e-6;
		/// <summary>Game time, kept in double so that long runs stay exact to the frame.</summary>
		internal static double now;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public MethodInfo method;
			public double at, repeat;
			public bool endOfFrame;
			public int frame;
		}

		public static int frameCount { get; private set; }

		/// <summary>Registers the builder of a level: it creates the level's objects and sets their
		/// fields as the inspector would. Application.LoadLevel runs it on a cleared scene.</summary>
		public static void Level(string name, Action build) => levels[name] = build;

		/// <summary>Builds objects as a scene load does: Awake runs once all of them exist and are
		/// wired, on every active one, in creation order.</summary>
		public static void Load(Action build)
		{
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject g in scene.ToArray())
				foreach (Component c in g.components.ToArray())
					Awake(c);
		}

		/// <summary>Keeps an object and its children out of the scene, as a prefab or an object that
		/// survives loads: no message reaches it, and Instantiate clones it.</summary>
		public static GameObject Prefab(GameObject gameObject)
		{
			foreach (GameObject g in gameObject.Tree())
			{
				g.prefab = true;
				scene.Remove(g);
			}
			return gameObject;
		}

		/// <summary>Destroys every object of the scene at once, with its coroutines and timers.</summary>
		public static void Clear()
		{
			foreach (GameObject g in scene.ToArray())
				Kill(g);
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLevel = null;
		}

		internal static void LoadLevel(string name) => pendingLevel = name;

		/// <summary>Runs frames for this much game time.</summary>
		public static void Run(float seconds)
		{
			for (int frame = (int)Math.Round(seconds / 0.02f); frame > 0; frame--)
				Step();
		}

		/// <summary>One frame: Start for new scripts, FixedUpdate, the physics step, Update,
		/// coroutines, InvokeRepeating timers, WaitForEndOfFrame, then pending destroys and loads.</summary>
		public static void Step()
		{
			frameCount++;
			now += Time.deltaTime;
			MonoBehaviour[] scripts = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in scripts)
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			Message(scripts, "FixedUpdate");
			foreach (Rigidbody2D body in scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody2D>().ToArray())
			{
				body.velocity.y += -9.81f * body.gravityScale * Time.deltaTime;
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}
			Message(scripts, "Update");
			foreach (Routine r in routines.ToArray())
				if (!r.endOfFrame && r.frame != frameCount && now + Epsilon >= r.at)
					Resume(r);
			foreach (Routine r in invokes.ToArray())
				if (Live(r.owner) && r.owner.gameObject.activeInHierarchy && now + Epsilon >= r.at)
				{
					r.at += r.repeat;
					r.method.Invoke(r.owner, null);
				}
			foreach (Routine r in routines.ToArray())
				if (r.endOfFrame)
					Resume(r);
			foreach (var d in destroys.ToArray())
				if (now + Epsilon >= d.at)
				{
					destroys.Remove(d);
					Kill(d.obj);
				}
			if (pendingLevel != null)
			{
				string name = pendingLevel;
				Clear();
				Application.loadedLevelName = name;
				if (levels.TryGetValue(name, out Action build))
					Load(build);
			}
		}

		static bool Live(Component c) => !c.destroyed && !c.gameObject.destroyed && !c.gameObject.prefab;

		static bool Runs(MonoBehaviour b) => Live(b) && b.enabled && b.awoken && b.gameObject.activeInHierarchy;

		static void Message(MonoBehaviour[] scripts, string name)
		{
			foreach (MonoBehaviour b in scripts)
				if (Runs(b) && b.started)
					Call(b, name, null);
		}

		/// <summary>Calls a script's method of that name whatever its access, with the argument
		/// when it takes one; returns what it returns, or null when there is no such method.</summary>
		internal static object Call(Component target, string name, object arg)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1)
						.OrderByDescending(m => m.GetParameters().Length == (arg == null ? 0 : 1)).FirstOrDefault();
				methods[(type, name)] = method;
			}
			if (method == null)
				return null;
			return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken && !loading && !c.gameObject.prefab && c.gameObject.activeInHierarchy)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		internal static void AwakeTree(GameObject g)
		{
			foreach (GameObject o in g.Tree())
				foreach (Component c in o.components.ToArray())
					Awake(c);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Resume(new Routine { owner = owner, body = body });

		/// <summary>Runs a coroutine to its next yield: null and WaitForFixedUpdate wait a frame (and
		/// so its physics step), WaitForSeconds its time, WaitForEndOfFrame the end of this frame.
		/// It ends with its object.</summary>
		static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!Live(r.owner) || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext())
				return;
			r.frame = frameCount;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			r.at = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
			routines.Add(r);
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string name, float time, float repeat)
		{
			MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			invokes.Add(new Routine { owner = owner, method = method, at = now + time, repeat = repeat });
		}

		internal static void Destroy(Object obj, float t) => destroys.Add((obj, now + t));

		static void Kill(Object obj)
		{
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject root = (GameObject)obj;
			root.transform.parent?.children.Remove(root.transform);
			foreach (GameObject g in root.Tree().ToArray())
			{
				g.destroyed = true;
				g.components.ForEach(x => x.destroyed = true);
				scene.Remove(g);
			}
		}

		/// <summary>Copies a GameObject with its components and children into the scene. Fields are
		/// copied as the engine serializes them (public ones; references into the original point
		/// into the copy), other fields start fresh, and Awake runs on the copy.</summary>
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			AwakeTree(copy);
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, true) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)Activator.CreateInstance(c.GetType());
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Object[] array)
			{
				var copy = (Object[])array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy[i] = (Object)Remap(copy[i], map);
				return copy;
			}
			return value;
		}
	}
}
