/*
 * Drives the menu level's calibration screen by turning the simulated device and stepping frames.
 * A measured yaw drift is saved and read back when the level reopens, recentring makes the gazed
 * direction forward, and a held gaze leaves a running countdown alone.
 */
using UnityEngine;
using Xunit;

public class CalibrationTests
{
	[Fact]
	public void DriftAcrossNorthIsMeasuredKeptAndUsed()
	{
		Run.Start(1);
		Run.Wait(0.1f);
		Assert.Contains("Calibration not yet set.", Player.Texts());
		Run.Look(-25f, 20f, 0f);
		Run.Wait(2.1f);
		Assert.Contains("Beginning calibration in 5 seconds.", Player.Texts());
		// The device drifts 2 degrees a second and crosses north in the middle of the measurement.
		for (int i = 0; i < 60 * 16; i++) {
			// Yaw runs from -20 to about 12 degrees over 16 s and passes 0 at 10 s.
			Run.Look(-20f + 2f * i / 60f, 0f, 0f);
			Run.Wait(1f / 60f);
		}
		Assert.Equal(new[] { "Calibration complete:", "2 degrees per second" }, Player.Texts().GetRange(2, 2));
		Assert.Equal(2f, PlayerPrefs.GetFloat("calibration", -1000f), 1);

		// PlayerPrefs stay in memory across Player.Open, so the reopened level finds the saved
		// rate.
		Player.Open(1);
		Run.Wait(0.1f);
		Assert.Equal(new[] { "Calibration already set: ", "2 degrees per second" }, Player.Texts().GetRange(2, 2));
		Assert.Equal(2f, OrientationMaster.yawPerSec, 1);
	}

	[Fact]
	public void CalibrationScreenRecenterMakesTheCurrentDirectionForward()
	{
		Run.Start(1);
		Run.Look(25f, 20f, 0f);
		Run.Wait(2.1f);
		Assert.Contains("Recentering in 3 seconds.", Player.Texts());
		Run.Look(40f, 0f, 0f);
		Run.Wait(3.1f);
		Assert.Contains("Recentering complete.", Player.Texts());
		Assert.Equal(0f, Mathf.DeltaAngle(0f, Run.Angles().y), 1);
	}

	[Fact]
	public void HeldGazeDoesNotRestartARunningCountdown()
	{
		Run.Start(1);
		Run.Look(-25f, 20f, 0f);
		Run.Wait(3.5f);
		Assert.Equal(status.calibration_wait, CalibrationMasterNew.calibrationStatus);
		Assert.Equal(3.5f, CalibrationMasterNew.calibrationCountdown, 1);
	}
}
