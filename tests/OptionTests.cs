/*
 * Sets the two saved menu options by gazing at their controls, then checks that level 2 obeys
 * them. The scenery choice limits the bar rows and bars per row, and the sensitivity choice sets
 * the max tilt so that the same 5 degree roll steers further.
 */
using UnityEngine;
using Xunit;

public class OptionTests
{
	[Fact]
	public void SceneryChoiceIsKeptAndBuildsThatManyBottomBars()
	{
		Run.Start(1);
		Run.Look(35f, -20f, 0f);
		Run.Wait(2.5f);
		Run.Look(0f, 0f, 0f);
		Run.Wait(0.1f);
		Assert.Contains("5 bars", Player.Texts());
		Assert.Equal(1, PlayerPrefs.GetInt("envCount", -1));

		Player.Open(2);
		Run.Wait(0.1f);
		Assert.Equal(-10f, Run.Find("env0.4").transform.position.y, 1);
		Assert.NotNull(Run.Find("env3.4"));
		// env0.4 and env3.4 exist but env0.5 and env4.0 do not, so the choice gives 4 rows of 5
		// bars.
		Assert.Null(Run.Find("env0.5"));
		Assert.Null(Run.Find("env4.0"));
	}

	[Fact]
	public void SensitivityLeftFromTheFirstWrapsToTheLeastTiltAndSteersFurther()
	{
		float usual = SidewaysAfterRoll();
		Run.Start(1);
		Run.Look(-35f, -20f, 0f);
		Run.Wait(2.5f);
		Assert.Contains("Max tilt 5", Player.Texts());
		Assert.Equal(4, PlayerPrefs.GetInt("sensitivity", -1));
		Player.Open(2);
		Run.Wait(0.1f);
		Assert.Equal(5f, VariablePasser.maxRoll);
		Assert.True(SidewaysAfterRoll(false) > 2f * usual);
	}

	/// <summary>How far a 5 degree roll moves the player sideways in a second of play.</summary>
	static float SidewaysAfterRoll(bool newGame = true)
	{
		if (newGame) Run.Start(2);
		Run.Look(0f, 0f, 0f);
		Run.Wait(0.1f);
		float x = Run.Find("player").transform.position.x;
		Run.Look(0f, 0f, 5f);
		Run.Wait(1f);
		return Mathf.Abs(Run.Find("player").transform.position.x - x);
	}
}
