/*
 * Checks that the demo preset sets speed, tilt and scenery, and that saved preferences then change
 * tilt and scenery but leave speed alone.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
	[Fact]
	public void PresetIsAppliedThenSavedChoicesOverrideTiltAndScenery()
	{
		PlayerPrefs.DeleteAll();
		VariablePasser.changeDebugSetting(DebugSetting.demo);
		Assert.Equal(50f, VariablePasser.maxForwardSpeed);
		Assert.Equal(25f, VariablePasser.maxRoll);
		Assert.Equal(EnvType.centreAll, VariablePasser.envType);
		Assert.Equal(25, VariablePasser.envCount);

		// Saved values of zero should give a 45-degree pitch limit and no scenery.
		PlayerPrefs.SetInt("sensitivity", 0);
		PlayerPrefs.SetInt("envCount", 0);
		VariablePasser.changeDebugSetting(DebugSetting.demo);
		Assert.Equal(45f, VariablePasser.maxPitch);
		Assert.Equal(EnvType.none, VariablePasser.envType);
		Assert.Equal(50f, VariablePasser.maxForwardSpeed);
	}
}
