/*
 * Drives the player through Run with simulated device poses and checks the angles that
 * OrientationMaster reports and how the player turns, both after recentering and with a set drift
 * rate.
 */
using UnityEngine;
using Xunit;

public class OrientationTests
{
	[Fact]
	public void DeviceYawAndRollTurnThePlayer()
	{
		Run.Start();
		Run.Look(30f, 0f, 20f);
		Run.Wait(0.1f);
		Assert.Equal(30f, Run.Angles().y, 2);
		Assert.Equal(20f, Run.Angles().z, 2);
		Assert.Equal(30f, Run.Find("player").transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void RecenteredPoseReadsYawZero()
	{
		Run.Start();
		Run.Look(70f, 0f, 0f);
		Run.Wait(0.1f);
		// Takes the current raw pose as the centre, so later yaw readings are measured from 70
		// degrees.
		OrientationMaster.centerOrientation = OrientationMaster.uncenteredOrientation.eulerAngles;
		Run.Wait(0.1f);
		Assert.Equal(0f, Mathf.DeltaAngle(0f, Run.Angles().y), 2);
		Run.Look(80f, 0f, 0f);
		Run.Wait(0.1f);
		// 80 minus the 70-degree centre leaves 10.
		Assert.Equal(10f, Run.Angles().y, 2);
	}

	[Fact]
	public void CalibratedDriftIsTakenOut()
	{
		Run.Start();
		Run.Wait(0.1f);
		OrientationMaster.yawPerSec = 2f;
		for (int i = 1; i <= 300; i++) {
			// The device yaws 2 degrees per second, the same as yawPerSec, so the corrected yaw
			// should stay near zero over the five seconds.
			Run.Look(2f * i / 60f, 0f, 0f);
			Run.Wait(1f / 60f);
		}
		Assert.Equal(0f, Mathf.DeltaAngle(0f, Run.Angles().y), 1);
	}
}
