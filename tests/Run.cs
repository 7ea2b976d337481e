using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the example's levels as a new start of the program would: the scripts' statics back at
/// their first values, no saved choices, the device level and facing forward.
/// </summary>
static class Run
{
	static readonly List<KeyValuePair<FieldInfo, object>> firstValues = new List<KeyValuePair<FieldInfo, object>>();

	static Run()
	{
		foreach (System.Type type in typeof(VariablePasser).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) firstValues.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
	}

	public static void Start(int level = 0, string wav = null)
	{
		foreach (KeyValuePair<FieldInfo, object> v in firstValues) v.Key.SetValue(null, v.Value);
		PlayerPrefs.DeleteAll();
		Levels.Register(wav);
		Look(0f, 0f, 0f);
		Player.Open(level);
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)System.Math.Round(seconds * 60); i > 0; i--) Player.Frame(1f / 60f);
	}

	public static void Look(float yaw, float pitch, float roll)
	{
		Player.device = Quaternion.Euler(pitch, yaw, roll);
	}

	public static Vector3 Angles() { return OrientationMaster.orientation.eulerAngles; }

	public static GameObject Find(string name) { return Player.Find(name); }

	/// <summary>The alpha of the last full-screen texture that GUI drew in the last frame; 0 for none.</summary>
	public static float Fade()
	{
		string last = Player.drawn.FindLast(d => d.StartsWith("Texture"));
		return last == null ? 0f : float.Parse(last.Substring(last.LastIndexOf(' ') + 1), System.Globalization.CultureInfo.InvariantCulture);
	}
}
