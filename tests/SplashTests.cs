/*
 * Each logo fills the 1280 by 720 screen for about 150 frames, three seconds at 0.02 s a frame,
 * before the next scene opens.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void EachLogoShowsFullScreenForThreeSecondsThenTheMenuOpens()
	{
		Play.From(0);
		Play.Do("frames 145");
		Assert.Equal("texture (0, 0, 1280, 720) logo1", Engine.screen[0].ToString());
		Play.Do("frames 10");
		Assert.Equal("Splash2", Application.loadedLevelName);
		Assert.Equal(new[] { "logo2" }, Play.Shown("texture"));
		Play.Do("frames 140");
		Assert.Equal("Splash2", Application.loadedLevelName);
		Play.Do("frames 10");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
