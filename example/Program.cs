/*
 * Runs the game from the console without a screen. It registers the levels, passing the first
 * argument or null, opens level 0 and steps one frame. It then reads commands until quit or end of
 * input, and saves the player's choices either way. Time passes only through wait, while look and
 * tap only set what the next frames see.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds the levels, opens level 0 and runs frames on typed commands, one a line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Levels.Register(args.Length > 0 ? args[0] : null);
		Player.Open(0);
		Player.Frame(1f / 60f);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			// A number that does not parse makes the line unknown, so it prints the commands.
			if ((w[0] == "look" || w[0] == "wait") && !Array.TrueForAll(w[1..], n => float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out _))) w[0] = "";
			switch (w[0]) {
			case "look":
				// Euler takes pitch, yaw, roll in that order, so the typed YAW goes second, and a
				// missing number counts as 0.
				Player.device = Quaternion.Euler(Number(w, 2), Number(w, 1), Number(w, 3));
				break;
			case "wait":
				// Steps whole 1/60 s frames, rounded: wait 0.1 gives 6 frames, and a negative time
				// gives none.
				for (int i = (int)Math.Round(Number(w, 1) * 60); i > 0; i--) Player.Frame(1f / 60f);
				break;
			case "tap":
				// The next frame reads this and then clears it, so a tap acts only once a wait
				// follows.
				Player.tap = true;
				break;
			case "show":
				Console.WriteLine("level " + Application.loadedLevel);
				foreach (string text in Player.Texts()) Console.WriteLine("  text: " + text);
				foreach (string drawn in Player.drawn) Console.WriteLine("  gui: " + drawn);
				break;
			case "find":
				GameObject g = Player.Find(w.Length > 1 ? w[1] : "");
				Console.WriteLine(g == null ? "not found" : g.name + " position " + g.transform.position + " scale " + g.transform.localScale
					+ " rotation " + g.transform.rotation.eulerAngles + " active " + g.activeSelf);
				break;
			case "quit":
				PlayerPrefs.Save();
				return;
			default:
				Console.WriteLine("commands: look YAW PITCH ROLL, wait SECONDS, tap, show, find NAME, quit");
				break;
			}
		}
		PlayerPrefs.Save();
	}

	static float Number(string[] words, int index)
	{
		return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : 0f;
	}
}
