// Stand-in for the Unity engine's static services (Time, PlayerPrefs, Debug, Application,
// Physics, GeometryUtility) and its coroutine yields: the members the game's scripts call, doing
// their work in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>Game time since the host began, advanced by each frame.</summary>
		public static float time => (float)Host.now;
		/// <summary>A frame is a fixed 0.02 s of game time, scaled.</summary>
		public static float deltaTime => 0.02f * timeScale;
		/// <summary>The physics step set for the project: 0.02 s unless set, and not scaled.</summary>
		public static float fixedDeltaTime = 0.02f;
	}

	/// <summary>The saved game, held in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		/// <summary>The developer console is the standard output here, which can't be cleared.</summary>
		public static void ClearDeveloperConsole() { }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Clears the scene and runs the level's builder at the end of the frame.</summary>
		public static void LoadLevel(string name) => Host.LoadLevel(name);
	}

	public static class Physics
	{
		/// <summary>Casts a ray against the enabled BoxColliders of the scene (boxes at their
		/// object's position) and gives the nearest hit in front of the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			foreach (BoxCollider box in Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<BoxCollider>())
			{
				if (!box.enabled)
					continue;
				Vector3 min = box.transform.position + box.center - box.size * 0.5f, max = min + box.size;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				if (Slab(origin.x, d.x, min.x, max.x, ref near, ref far) && Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
					&& Slab(origin.z, d.z, min.z, max.z, ref near, ref far) && near >= 0 && near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { distance = near, collider = box };
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(direction) < 1e-8f)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return true;
		}
	}

	public static class GeometryUtility
	{
		/// <summary>The six inward-facing planes of an orthographic camera looking along +z:
		/// left, right, bottom, top, near, far.</summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Vector3 p = camera.transform.position;
			float h = camera.orthographicSize, w = h * camera.aspect;
			return new[]
			{
				new Plane(new Vector3(1, 0, 0), p - new Vector3(w, 0, 0)),
				new Plane(new Vector3(-1, 0, 0), p + new Vector3(w, 0, 0)),
				new Plane(new Vector3(0, 1, 0), p - new Vector3(0, h, 0)),
				new Plane(new Vector3(0, -1, 0), p + new Vector3(0, h, 0)),
				new Plane(new Vector3(0, 0, 1), p + new Vector3(0, 0, camera.nearClipPlane)),
				new Plane(new Vector3(0, 0, -1), p + new Vector3(0, 0, camera.farClipPlane)),
			};
		}

		/// <summary>True unless the box lies wholly behind one of the planes.</summary>
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			Vector3 min = bounds.min, max = bounds.max;
			return planes.All(p => p.GetDistanceToPoint(new Vector3(
				p.normal.x >= 0 ? max.x : min.x, p.normal.y >= 0 ? max.y : min.y, p.normal.z >= 0 ? max.z : min.z)) >= 0);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class WaitForFixedUpdate { }
}
