/*
 * Checks that the menu fades in together with its music volume. Looking 20 degrees in pitch at the
 * begin button fades both out into level 2. Gazing at the whirligig raises its dot rate, which
 * falls again after the gaze moves away.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuFadesInAndBeginButtonFadesMusicAndScreenIntoTheGame()
	{
		Run.Start(1);
		Run.Wait(1.5f);
		Assert.Equal(0.25f, Run.Fade(), 0.02f);
		Assert.Equal(0.25f, audioMasterMenu.musicSource.volume, 1);
		Run.Wait(1.5f);
		Assert.Equal(1f, audioMasterMenu.musicSource.volume, 2);
		Run.Look(0f, 20f, 0f);
		Run.Wait(3f);
		Assert.Equal(0.5f, Run.Fade(), 1);
		Assert.Equal(0.5f, audioMasterMenu.musicSource.volume, 1);
		Run.Wait(1.1f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void GazingAtTheWhirligigSpeedsItsDotsUp()
	{
		Run.Start(1);
		Run.Look(60f, 0f, 0f);
		Run.Wait(1f);
		Assert.Equal(5f, whirligig.tRate, 1);
		Vector3 before = Run.Find("dot29").transform.position;
		Run.Look(-60f, 0f, 0f);
		Run.Wait(0.5f);
		Assert.Equal(4f, whirligig.tRate, 1);
		Assert.NotEqual(before, Run.Find("dot29").transform.position);
	}
}
