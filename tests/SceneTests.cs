/*
 * Splash must hand over to the load scene between 1.9 s and 2.1 s, which then settles into
 * SelectCar without errors.
 */
using UnityEngine;
using Xunit;

public class SceneTests : Game
{
	[Fact]
	public void SplashOpensTheLoadSceneTwoSecondsIn()
	{
		Host.RegisterLevel("load", Scenes.Load);
		Scenes.Splash();
		Host.Run(1.9f);
		Assert.NotNull(Find("NineGame"));
		Assert.Null(Find("UI Root"));
		Host.Run(0.2f);
		Assert.Null(Find("NineGame"));
		Assert.NotNull(Find("UI Root"));
		Host.Run(0.1f);
		Assert.Equal(GameState._currentState.SelectCar, GameState.m_currentState);
		Assert.Empty(Host.Errors);
	}
}
