/*
 * Exercises the startup level through Run: its opening text, a gaze button that fills while looked
 * at, the enter button that fades out and loads level 1, and the recenter countdown.
 */
using UnityEngine;
using Xunit;

public class StartupTests
{
	[Fact]
	public void StartupShowsItsText()
	{
		Run.Start();
		Run.Wait(0.1f);
		Assert.Equal(new[] { "Fix your gaze on the left circle to begin." }, Player.Texts());
	}

	[Fact]
	public void GazeButtonFillsInTwoSecondsAndEmptiesWhenLookedAway()
	{
		Run.Start();
		// Looking 20 degrees right lands on the recenter button, and half a fill after one second
		// means a full fill takes two.
		Run.Look(20f, 0f, 0f);
		Run.Wait(1f);
		lookSelector button = Run.Find("startup_recenterButton").GetComponent<lookSelector>();
		Assert.Equal(0.5f, button.lookTime, 1);
		Assert.True(button.transform.FindChild("selector").renderer.enabled);
		Assert.Equal(0.3f, button.transform.FindChild("centre").localScale.x, 1);
		Run.Wait(1.1f);
		Assert.Equal(1f, button.lookTime);
		// Looking away resets the fill at once and hides the selector ring.
		Run.Look(0f, 0f, 0f);
		Run.Wait(0.1f);
		Assert.Equal(0f, button.lookTime);
		Assert.False(button.transform.FindChild("selector").renderer.enabled);
	}

	[Fact]
	public void EnterButtonFadesOutAndOpensTheMenu()
	{
		Run.Start();
		// Looking 20 degrees left lands on the enter button; 3 seconds is 2 to fill plus 1 of
		// fading, and half alpha then points to a two-second fade.
		Run.Look(-20f, 0f, 0f);
		Run.Wait(3f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0.5f, Run.Fade(), 1);
		Run.Wait(1.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void RecenterCountsDownThenMakesTheCurrentDirectionForward()
	{
		Run.Start();
		Run.Look(20f, 0f, 0f);
		Run.Wait(2.1f);
		Assert.Contains("Recentering in 3 seconds.", Player.Texts());
		// The head turns to 50 degrees during the countdown, and that direction becomes forward
		// when it completes.
		Run.Look(50f, 0f, 0f);
		Run.Wait(2f);
		Assert.Contains("Recentering in 1 seconds.", Player.Texts());
		Run.Wait(1.1f);
		Assert.Contains("Recentering complete.", Player.Texts());
		Assert.Equal(0f, Mathf.DeltaAngle(0f, Run.Angles().y), 1);
	}
}
