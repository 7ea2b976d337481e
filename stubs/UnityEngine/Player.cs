// Engine stand-in: the host seam, not part of the engine's API. The host (example/, tests) fills
// the resources, builds the levels, sets the device's rotation and taps, and steps frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		/// <summary>One builder a level: it makes that level's objects.</summary>
		public static Action[] levels;
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		/// <summary>The device's rotation in the scene's frame.</summary>
		public static Quaternion device = Quaternion.identity;
		/// <summary>A tap in the next frame.</summary>
		public static bool tap;
		/// <summary>What GUI drew in the last frame.</summary>
		public static readonly List<string> drawn = new List<string>();
		internal static int pendingLevel = -1;

		/// <summary>Registers a prefab: it leaves the scene and is only copied.</summary>
		public static void Prefab(string path, GameObject prefab)
		{
			prefab.Remove();
			resources[path] = prefab;
		}

		/// <summary>The old level's objects go, level n's builder runs.</summary>
		public static void Open(int level)
		{
			foreach (GameObject g in GameObject.scene.ToArray()) g.Remove();
			pendingLevel = -1;
			Application.loadedLevel = level;
			Time.sinceLoad = 0;
			levels[level]();
		}

		/// <summary>Awake then Start for behaviours not yet started, Update for all, OnGUI, then a pending level load.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			Time.sinceLoad += deltaTime;
			foreach (Behaviour b in Live()) if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (Behaviour b in Live()) if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (Behaviour b in Live()) Call(b, "Update");
			drawn.Clear();
			foreach (Behaviour b in Live()) {
				GUI.color = new Color(1, 1, 1, 1);
				Call(b, "OnGUI");
			}
			tap = false;
			if (pendingLevel >= 0) Open(pendingLevel);
		}

		/// <summary>An object of the open level by name, active or not.</summary>
		public static GameObject Find(string name) { return GameObject.scene.Find(g => g.name == name); }

		/// <summary>The text of every active TextMesh.</summary>
		public static List<string> Texts()
		{
			List<string> texts = new List<string>();
			foreach (GameObject g in GameObject.scene) {
				TextMesh t = g.GetComponent<TextMesh>();
				if (t != null && g.activeInHierarchy) texts.Add(t.text);
			}
			return texts;
		}

		static IEnumerable<Behaviour> Live()
		{
			foreach (Behaviour b in GameObject.behaviours.ToArray())
				if (b.gameObject.activeInHierarchy && GameObject.behaviours.Contains(b)) yield return b;
		}

		static void Call(Behaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == 0) m.Invoke(b, null);
		}
	}
}
