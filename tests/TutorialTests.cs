/*
 * Plays the tutorial and story scenes after a first launch, checking stone positions, the help
 * arrow, logged particles and the next scene.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	[Fact]
	public void OnlyTheExpectedKeyMovesBothStones_TheEndBurstsThemAndLoadsTheMenu()
	{
		Play.FirstLaunch();
		// UpArrow is not the key asked for here, so the red stone stays at the origin.
		Engine.Press(KeyCode.UpArrow);
		Engine.Run(1f);
		Assert.Equal(new Vector3(0f, 0f, 0f), Play.Position("RedStone"));

		// D moves both stones one step along x.
		Engine.Press(KeyCode.D);
		Engine.Run(1f);
		Assert.Equal(new Vector3(1f, 0f, 0f), Play.Position("RedStone"));
		Assert.Equal(new Vector3(1f, 0f, 2f), Play.Position("BlueStone"));
		// The stones arrive before the arrow's close fade ends; the open fade must still reach full.
		Engine.Run(1f);
		Assert.Equal(1f, Play.Get<SpriteRenderer>("HelpArrow").color.a);

		Engine.Press(KeyCode.W);
		Engine.Run(1f);
		Assert.Equal(new Vector3(1f, 0f, 3f), Play.Position("BlueStone"));
		Assert.Contains("particles BlueStone/EFFECT play", Engine.log);
		// The end bursts the blue stone's effect and hides the red stone's logo before the menu
		// loads.
		Assert.False(Engine.Find("RedStone").transform.FindChild("LOGO").gameObject.activeSelf);
		Engine.Run(4f);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void NextSkipsToTheMenu()
	{
		Play.FirstLaunch();
		Engine.Click("NextButton");
		Engine.Run(3f);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void StorySlidesTheStonesWhenTheCameraReachesTheTrigger_ThenLoadsTheGame()
	{
		Play.FirstLaunch();
		Play.Scene("Story", 1f);
		Assert.Equal(new Vector3(-3f, 0f, 0f), Play.Position("RedStone"));

		// Once the camera reaches the trigger the red stone slides from -3 to -0.5, the logo fades
		// out and its shine fades in.
		Engine.Run(3f);
		Assert.Equal(new Vector3(-0.5f, 0f, 0f), Play.Position("RedStone"));
		Assert.Contains("particles BlueStone/DUST play", Engine.log);
		Assert.True(Play.Get<SpriteRenderer>("LOGO").color.a <= 0.05f);
		Assert.True(Play.Get<SpriteRenderer>("LOGO_SHINE").color.a >= 0.95f);
		Engine.Run(10f);
		Assert.Equal("Game", Engine.scene);
	}
}
