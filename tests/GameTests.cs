/*
 * Plays level 2 with simulated head turns and taps, then checks what the stubs record. It covers
 * the fade, speed and steering, and tunnel renewal. It also checks bar heights and hues driven by
 * a generated tone file, the tapped readout in both halves, and the two gestures that return to
 * the menu.
 */
using System;
using System.IO;
using NAudio.Wave;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void FlightFadesInSpeedsUpSteersAndRenewsTheTunnelOnEveryPlay()
	{
		Run.Start(2);
		Run.Wait(0.1f);
		Assert.Equal(1f, Run.Fade(), 1);
		Run.Wait(5f);
		Assert.True(GameMaster.fadedIn);
		Assert.Equal(0f, Run.Fade());
		Assert.Equal(12.55f, gameMover.forwardSpeed.z, 0.02f);
		Run.Look(0f, 0f, 20f);
		Run.Wait(1f);
		Assert.True(Run.Find("player").transform.position.x < -5f);
		Assert.Equal(-9.9f, Run.Find("env0.0").transform.position.x, 3);
		Run.Wait(9f);
		Assert.True(gameMover.distTravelled > 200f);
		Assert.Equal(new[] { 0f, 200f, 400f }, TunnelZ());
		Run.Wait(70f);
		Assert.Equal(50f, gameMover.forwardSpeed.z, 1);

		Player.Open(2);
		// tunnelPieces is static and outlives Player.Open, so this check shows the second game
		// starts its pieces from 0 again rather than keeping the first game's.
		Run.Wait(15f);
		Assert.True(gameMover.distTravelled > 200f);
		Assert.Equal(new[] { 0f, 200f, 400f }, TunnelZ());
	}

	[Fact]
	public void BarsFollowTheMusicsSpectrumAndCycleTheirOwnHuesAndParticleHuesAreRealColours()
	{
		// A tone at the frequency of spectrum bin 8, which the centre rows' bars 11 and 12 show.
		string wav = Path.Combine(Path.GetTempPath(), "tone.wav");
		float[] tone = new float[44100 * 10];
		// 8 × 44100 / 2048 ≈ 172.3 Hz is 8 cycles per 2048 samples. The stub transforms 2 ×
		// samples.Length samples, so this tone lands exactly on bin 8 when 1024 values are asked
		// for.
		for (int i = 0; i < tone.Length; i++) tone[i] = 0.5f * (float)Math.Sin(2 * Math.PI * 8 * 44100 / 2048 * i / 44100);
		using (WaveFileWriter writer = new WaveFileWriter(wav, WaveFormat.CreateIeeeFloatWaveFormat(44100, 1))) writer.WriteSamples(tone, 0, tone.Length);
		Run.Start(2, wav);
		Run.Wait(4f);
		Assert.Equal(0f, Run.Find("env0.12").transform.localScale.y);
		Run.Wait(2f);
		float tall = Run.Find("env0.12").transform.localScale.y;
		Assert.Equal(tall, Run.Find("env0.11").transform.localScale.y);
		Assert.True(tall > 5f);
		Assert.True(Run.Find("env0.0").transform.localScale.y < tall / 10f);
		Assert.True(Run.Find("env0.24").transform.localScale.y < tall / 10f);
		// Row 1 starts at hue 0.25, 0.01 more each piece, and every piece gains 0.1 a second.
		Assert.Equal(0.85f, Hue("env1.0"), 0.002f);
		Assert.Equal(0.86f, Hue("env1.1"), 0.002f);
		Color first = Run.Find("colourParts0").GetComponent<ParticleSystem>().startColor;
		Assert.False(float.IsNaN(first.r + first.g + first.b));
	}

	[Fact]
	public void TapShowsTheReadoutInBothHalvesAndASecondTapHidesIt()
	{
		Run.Start(2);
		Run.Wait(6f);
		Player.tap = true;
		Run.Wait(0.1f);
		// Two labels of each kind, because the readout is drawn once per half.
		Assert.Equal(2, Player.drawn.FindAll(d => d.StartsWith("Label \"FPS: 60\"")).Count);
		Assert.Equal(2, Player.drawn.FindAll(d => d.StartsWith("Label \"Speed   : 13m/s\"")).Count);
		Assert.Contains(Player.drawn, d => d.StartsWith("Label \"Distance: "));
		string compass = Player.drawn.Find(d => d.StartsWith("Label \"Compass: "));
		Run.Look(90f, 0f, 0f);
		Run.Wait(0.1f);
		// The stub's compass turns with the device, so a 90 degree yaw changes the reading.
		Assert.NotEqual(compass, Player.drawn.Find(d => d.StartsWith("Label \"Compass: ")));
		Player.tap = true;
		Run.Wait(0.1f);
		Assert.Empty(Player.drawn);
	}

	[Fact]
	public void UpsideDownForTwoSecondsResetsTheGameAndReturnsToTheMenu()
	{
		Run.Start(2);
		Run.Wait(6f);
		Run.Look(0f, 0f, 180f);
		Run.Wait(1f);
		Assert.Equal(0.5f, Run.Fade(), 1);
		Run.Wait(1.1f);
		// A level load asked for during a frame happens at that frame's end, so the level has
		// switched by now.
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(GameMaster.fadedIn);
	}

	[Fact]
	public void LookingBehindForThreeSecondsReturnsToTheMenuAndTheNextGameFadesIn()
	{
		Run.Start(2);
		Run.Wait(6f);
		Run.Look(180f, 0f, 0f);
		Run.Wait(1.5f);
		Renderer cube = Run.Find("fadeCube").renderer;
		Assert.True(cube.enabled);
		Assert.Equal(0.5f, cube.material.color.a, 1);
		Run.Wait(1.6f);
		Assert.Equal(1, Application.loadedLevel);
		// Player.device survives Player.Open, so it is turned forward again before the new game
		// starts.
		Run.Look(0f, 0f, 0f);
		Player.Open(2);
		Run.Wait(1f);
		Assert.Equal(0.8f, Run.Fade(), 1);
	}

	/// <summary>The hue of a bar's texture cell: 32 rows of 32 cells in UVs 0..1.</summary>
	static float Hue(string bar)
	{
		// Row r and column c sit at uv (c/32, r/32), so this gives (32r + c)/1024, the cell's
		// place among 1024 hue steps.
		Vector2 corner = Run.Find(bar).GetComponent<MeshFilter>().mesh.uv[1];
		return corner.y + corner.x / 32f;
	}

	static float[] TunnelZ() { return TunnelMaster.tunnelPieces.ConvertAll(p => p.transform.position.z).ToArray(); }
}
