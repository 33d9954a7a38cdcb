/*
 * Opens the Exit scene after a first launch and checks, through the engine log, scene name and
 * positions, what each button does and that a click during a press is dropped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ExitTests
{
	static void Open()
	{
		Play.FirstLaunch();
		Play.Scene("Exit", 3f);
	}

	[Fact]
	public void MenuLoadsTheMenu()
	{
		Open();
		Engine.Click("MENU");
		Engine.Run(3f);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void ExitOpensTheDoorsMovesTheCameraAndLoadsTheExitLevel()
	{
		Open();
		Engine.Click("EXIT");
		Engine.Run(2.3f);
		Assert.True(Play.Position("LeftDoor").x < -10.8f);
		Assert.True(Play.Position("RightDoor").x > 10.8f);
		Assert.Equal(8f, Play.Position("Camera").z);
		Engine.Run(1f);
		// Open already loaded Exit once, so the button's own load makes two such lines.
		Assert.Equal(2, Engine.log.Count(line => line == "scene Exit"));
	}

	[Theory]
	[InlineData("RATE", "open market://details?id=com.example.puzzle")]
	[InlineData("SHARE", "open https://www.facebook.com/")]
	[InlineData("LEADERBOARD", "leaderboard total_coins: 0")]
	public void ServiceButtonsDoTheirWork_ThenButtonsTakeClicksAgain(string _button, string _line)
	{
		Open();
		// The second round shows the button takes a click again half a second after the first.
		for (int pressed = 1; pressed <= 2; pressed++)
		{
			Engine.Click(_button);
			Engine.Run(0.5f);
			Assert.Equal(pressed, Engine.log.Count(line => line == _line));
		}
	}

	[Fact]
	public void AClickDuringAPressIsIgnored()
	{
		Open();
		Engine.Click("MENU");
		Engine.Click("EXIT");
		Engine.Run(0.1f);
		Assert.Equal(1, Engine.log.Count(line => line == "sound MOVE_STONE play"));
	}
}
