/*
 * Builds the scenes that the game's scripts run in. Register stores one music clip and the prefab
 * templates, then gives Player.levels the three builders; a builder's array index is the level
 * number that Player.Open and Application.LoadLevel use. Each builder makes bare named objects
 * with Make, adds components and places gaze targets with At on a 10 m sphere round the origin.
 * Source gives every source it makes the clip Register stored, so Register must run before any
 * level opens.
 */
using System;
using NAudio.Wave;
using UnityEngine;

/// <summary>
/// The engine's part: the prefabs and the three levels, built in code with the objects that the
/// scripts look up by name. Gaze targets sit 10 m from the player; At gives their look angles.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Set by each Register call and read by Source whenever a level is built.
	/// </summary>
	static AudioClip music;

	/// <summary>Fills the resources and the level builders; a WAV file, if named, is every music source's clip.</summary>
	public static void Register(string wavPath)
	{
		// With no file the clip is 441000 zero samples (10 s at 44100 Hz), so its length still
		// reads 10 s.
		music = wavPath == null ? new AudioClip(new float[44100 * 10], 44100) : ReadWav(wavPath);
		Player.resources["textures/blackTex"] = new Texture();
		// Prefab takes each template out of the scene, so it is only ever copied.
		Player.Prefab("prefabs/handyText", With<TextMesh>(new GameObject("handyText")));
		Player.Prefab("prefabs/tunnelPiece", With<Renderer>(new GameObject("tunnelPiece")));
		GameObject envPiece = With<Renderer>(new GameObject("envPiece"));
		// Four vertices: the Mesh.uv setter ignores, with a log line, any uv array of another
		// length.
		envPiece.AddComponent<MeshFilter>().mesh = new Mesh(4);
		Player.Prefab("prefabs/envPiece", envPiece);
		Player.Prefab("prefabs/option_dot", With<Renderer>(new GameObject("option_dot")));
		Player.Prefab("prefabs/whirligig_dot", With<Renderer>(new GameObject("whirligig_dot")));
		// The index is the level number: 0 Startup, 1 Menu, 2 Game.
		Player.levels = new Action[] { Startup, Menu, Game };
	}

	static AudioClip ReadWav(string path)
	{
		using (WaveFileReader reader = new WaveFileReader(path)) {
			ISampleProvider samples = reader.ToSampleProvider();
			int channels = samples.WaveFormat.Channels;
			// SampleCount counts frames, so frames times channels holds every interleaved sample.
			float[] all = new float[reader.SampleCount * channels];
			int read = samples.Read(all, 0, all.Length);
			float[] mono = new float[read / channels];
			// Averages each frame's channels and drops a trailing partial frame; a stereo pair
			// 0.4, 0.2 gives 0.3.
			for (int i = 0; i < mono.Length * channels; i++) mono[i / channels] += all[i] / channels;
			return new AudioClip(mono, samples.WaveFormat.SampleRate);
		}
	}

	static void Startup()
	{
		Make("orientationMaster").AddComponent<OrientationMaster>();
		PlayerRig(null);
		Transform buttons = Make("startup_buttons").transform;
		Button("startup_enterButton", buttons, -20f, 0f);
		Button("startup_recenterButton", buttons, 20f, 0f);
		Make("startup_textParent").transform.position = At(0f, -20f);
		Make("startupMaster").AddComponent<startupMaster>();
	}

	static void Menu()
	{
		Make("orientationMaster").AddComponent<OrientationMaster>();
		GameObject platform = Make("menuPlatform");
		PlayerRig(platform.transform);
		Transform buttons = Make("main_buttons").transform;
		Button("main_beginButton", buttons, 0f, 20f);
		Button("main_calibrateButton", buttons, -25f, 20f);
		Button("main_recenterButton", buttons, 25f, 20f);
		Make("calibration_textParent").transform.position = At(0f, -10f);
		Make("calibrationMaster").AddComponent<CalibrationMasterNew>();
		Option("main_sensitivityOption", -25f, new[] { "Max tilt 45", "Max tilt 35", "Max tilt 25", "Max tilt 15", "Max tilt 5" });
		Option("main_sceneryOption", 25f, new[] { "No bars", "5 bars", "15 bars", "25 bars", "35 bars" });
		Make("endPlane");
		Source("moveSoundSource", false);
		Source("musicSource", true);
		Make("audioMasterMenu").AddComponent<audioMasterMenu>();
		Make("menuMaster").AddComponent<MenuMaster>();
		GameObject spinner = Make("whirligig");
		// Yaw 60 at level gaze puts it at about (8.66, 0, 5).
		spinner.transform.position = At(60f, 0f);
		// Layer 14 keeps it apart from the layer-13 buttons, so a raycast's mask can pick either.
		spinner.layer = 14;
		spinner.AddComponent<SphereCollider>().radius = 3f;
		Make("whirligig_dots", spinner.transform).AddComponent<whirligig>();
	}

	static void Game()
	{
		Make("gameMaster").AddComponent<GameMaster>();
		Make("orientationMaster").AddComponent<OrientationMaster>();
		GameObject player = PlayerRig(null);
		// FindChild depends on PlayerRig naming the child "camera".
		GameObject cube = Make("fadeCube", player.transform.FindChild("camera"));
		// Set after parenting, so this is a world position.
		cube.transform.position = new Vector3(0f, 0f, 0.5f);
		cube.AddComponent<Renderer>();
		cube.AddComponent<fadeout>();
		Make("endPlane");
		for (int i = 0; i < 5; i++) Make("colourParts" + i).AddComponent<ParticleSystem>();
		Make("tunnelFront").transform.position = new Vector3(0f, 0f, 200f);
		GameObject tunnelBack = Make("tunnelBack");
		tunnelBack.transform.position = new Vector3(0f, 0f, -200f);
		// The wall bars travel with tunnelBack, which TunnelMaster moves along z alone.
		Make("environment", tunnelBack.transform).AddComponent<envHandler>().transform.position = Vector3.zero;
		Make("tunnelParent");
		Make("tunnelMaster").AddComponent<TunnelMaster>();
		Source("musicSource_intro", false);
		Source("musicSource", false);
		Make("audioMaster").AddComponent<audioMaster>();
		Make("gameGUI").AddComponent<GameGUI>();
	}

	/// <summary>Where a target 10 m away at these look angles (degrees; pitch down is positive) sits.</summary>
	public static Vector3 At(float yaw, float pitch)
	{
		// At(0, -20) is about (0, 3.42, 9.40): a negative pitch raises the target.
		return Quaternion.Euler(pitch, yaw, 0f) * Vector3.forward * 10f;
	}

	static GameObject Make(string name, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		// Parent is set first, so positions assigned afterwards are world positions.
		g.transform.parent = parent;
		return g;
	}

	static GameObject With<T>(GameObject g) where T : Component, new()
	{
		g.AddComponent<T>();
		return g;
	}

	/// <summary>The player (Rigidbody, gameMover) with its camera (DiveRaycaster) as a child.</summary>
	static GameObject PlayerRig(Transform parent)
	{
		GameObject player = Make("player", parent);
		player.AddComponent<Rigidbody>();
		player.AddComponent<gameMover>();
		Make("camera", player.transform).AddComponent<DiveRaycaster>();
		return player;
	}

	/// <summary>A gaze button: layer 13, a sphere to hit, children centre and selector.</summary>
	static GameObject Button(string name, Transform parent, float yaw, float pitch)
	{
		GameObject button = Make(name, parent);
		button.transform.position = At(yaw, pitch);
		button.layer = 13;
		// A 1 m sphere 10 m away spans about 5.7 degrees of gaze either side of its centre.
		button.AddComponent<SphereCollider>().radius = 1f;
		Make("centre", button.transform);
		With<Renderer>(Make("selector", button.transform));
		button.AddComponent<lookSelector>();
		return button;
	}

	/// <summary>An optionSelector with its left and right gaze buttons 10 degrees either side of yaw.</summary>
	static void Option(string name, float yaw, string[] options)
	{
		GameObject option = Make(name);
		option.transform.position = At(yaw, -20f);
		// For the sensitivity option at yaw -25, the buttons sit at yaw -35 and -15.
		Button("lookButton_left", option.transform, yaw - 10f, -20f);
		Button("lookButton_right", option.transform, yaw + 10f, -20f);
		Make("option_lines", option.transform).AddComponent<LineRenderer>();
		Make("option_text", option.transform).AddComponent<TextMesh>();
		Make("option_dotParent", option.transform);
		Make("option_ring", option.transform);
		// Options are set before the next Player.Frame, which is where Start runs.
		option.AddComponent<optionSelector>().options = options;
	}

	static void Source(string name, bool playOnAwake)
	{
		AudioSource source = Make(name).AddComponent<AudioSource>();
		source.clip = music;
		// Only the menu's musicSource plays on Awake; the others keep start at double.MaxValue,
		// silent to GetSpectrumData until a script calls Play or PlayDelayed.
		source.playOnAwake = playOnAwake;
	}
}
