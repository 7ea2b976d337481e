// Engine stand-in: time, screen, input, saved choices, resources, levels, logging and gaze rays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, sinceLoad;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	/// <summary>
	/// While on, the raw magnetic field (µT) in the device's frame: a fixed field in the scene's frame,
	/// 20 towards +z and 40 down, turned by the inverse of the device's rotation. While off, zero.
	/// </summary>
	public class Compass
	{
		public bool enabled;
		public Vector3 rawVector { get { return enabled ? Quaternion.Inverse(Player.device) * new Vector3(0f, -40f, 20f) : Vector3.zero; } }
	}

	public class Gyroscope
	{
		public bool enabled;
		/// <summary>The device's rotation in the scene's frame, while the gyroscope is on.</summary>
		public Quaternion attitude { get { return enabled ? Player.device : Quaternion.identity; } }
	}

	public static class Input
	{
		public static readonly Compass compass = new Compass();
		public static readonly Gyroscope gyro = new Gyroscope();
		public static bool GetMouseButtonDown(int button) { return button == 0 && Player.tap; }
	}

	/// <summary>Kept in a small file in the working folder, so choices last between runs.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values()
		{
			if (values == null) {
				values = new Dictionary<string, object>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						string[] p = line.Split('\t');
						values[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
					}
				}
			}
			return values;
		}

		public static float GetFloat(string key, float defaultValue) { return Values().TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static int GetInt(string key, int defaultValue) { return Values().TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetFloat(string key, float value) { Values()[key] = value; }
		public static void SetInt(string key, int value) { Values()[key] = value; }
		public static void DeleteAll() { values = new Dictionary<string, object>(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values())
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "i" : "f") + "\t" + ((IFormattable)kv.Value).ToString("R", CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Player.resources.TryGetValue(path, out Object o) ? o : null; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>Done at the end of the current frame.</summary>
		public static void LoadLevel(int index) { Player.pendingLevel = index; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public struct LayerMask
	{
		int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public static class Physics
	{
		/// <summary>Against the spheres of active objects on the mask's layers, nearest first.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			float len = Mathf.Sqrt(Vector3.Dot(direction, direction));
			Vector3 d = direction * (1f / len);
			foreach (GameObject g in GameObject.scene) {
				SphereCollider s = g.GetComponent<SphereCollider>();
				if (s == null || !g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
				Vector3 to = g.transform.position - origin;
				float along = Vector3.Dot(to, d);
				float miss = Vector3.Dot(to, to) - along * along;
				if (miss > s.radius * s.radius) continue;
				float dist = along - Mathf.Sqrt(s.radius * s.radius - miss);
				if (dist < 0f) dist = along + Mathf.Sqrt(s.radius * s.radius - miss);
				if (dist < 0f || dist > nearest) continue;
				nearest = dist;
				hitInfo.transform = g.transform;
			}
			return hitInfo.transform != null;
		}
	}
}
