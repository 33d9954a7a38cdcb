/*
 * Exercises the menu reached by a later launch with game 17's figures saved, then the
 * NumberConverter digit helpers and the MaterialRandomizer glow cycle built on their own.
 */
using System.Linq;
using Menu;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>A later launch, with game 17's figures saved, reaches the menu.</summary>
	static void Open()
	{
		Play.FirstLaunch();
		DataReader.SetGameDataDynamic(new GameDataDynamic(id: 17, highscore_steps: 25, best_coins: 40, unlock_value: 1, game_count: 3));
		Play.Scene("Load", 10f);
	}

	static string[] Digits(Transform _holder)
	{
		// Sprite names of every SpriteRenderer under the holder, holder first and then depth
		// first.
		return _holder.GetComponentsInChildren<SpriteRenderer>().Select(s => s.sprite.name).ToArray();
	}

	[Fact]
	public void RoomsAndViewsMove_APressDuringAMoveIsIgnored_FiguresShowInDigits()
	{
		Open();
		// The total of 40 is centred in four places, with an empty place on each side.
		Assert.Equal(new[] { "gold empty", "gold 4", "gold 0", "gold empty" }, Digits(Engine.Find("TotalCoins").transform));
		Transform game = Engine.Find("Game17").transform;
		// Best steps 25 and minimal steps 10 fill three places from the right, while three games
		// played sits centred.
		Assert.Equal(new[] { "empty", "2", "5" }, Digits(game.FindChild("BEST_STEPS")));
		Assert.Equal(new[] { "empty", "1", "0" }, Digits(game.FindChild("MINIMAL_STEPS")));
		Assert.Equal(new[] { "empty", "3", "empty" }, Digits(game.FindChild("GAMES_PLAYED")));

		Engine.Click("NEXT");
		// This click comes while the first move runs and is dropped, so the room only goes from 1
		// to 2.
		Engine.Click("NEXT");
		Engine.Run(1f);
		Assert.Equal(2, GlobalParameters.CurrentRoom);
		Assert.Equal(new Vector3(20f, 0f, 0f), Play.Position("InterfaceSystem"));
		Engine.Click("TO_INFO");
		Engine.Run(1f);
		Engine.Click("PREVIOUS");
		Engine.Run(1f);
		Assert.Equal(new Vector3(0f, -10f, -10f), Play.Position("Camera"));
		Engine.Click("TO_GAMES");
		Engine.Run(1f);
		Assert.Equal(new Vector3(0f, 10f, -10f), Play.Position("Camera"));
	}

	[Fact]
	public void SoundButtonsSwitchSound_TheSaveKeepsIt()
	{
		Open();
		Engine.Click("SOUND_ON");
		Assert.False(GlobalParameters.SoundState);
		Assert.True(Play.Get<AudioSource>("THEME").mute);

		// After a reload the saved off state holds: the theme plays muted and SOUND_ON is no
		// longer found.
		Play.Scene("Menu", 3f);
		Assert.Contains("sound THEME play (muted)", Engine.log);
		Assert.Null(Engine.Find("SOUND_ON"));
		Engine.Click("SOUND_OFF");
		Assert.True(GlobalParameters.SoundState);
		Assert.False(Play.Get<AudioSource>("THEME").mute);
		Assert.Null(Engine.Find("SOUND_OFF"));
	}

	[Fact]
	public void PickingAGameOfTheCurrentRoomPressesItsStoneAndLoadsTheGame()
	{
		Open();
		Engine.Click("Game17");
		// Game 17's click moves no stone, while Game3's click presses a stone, vibrates and loads
		// game 3.
		Assert.DoesNotContain("sound MOVE_STONE play", Engine.log);
		Engine.Click("Game3");
		Engine.Run(3f);
		Assert.Contains("vibrate", Engine.log);
		Assert.Equal(3, GlobalParameters.NextToLoadGame);
		Assert.Equal("Game", Engine.scene);
	}

	[Fact]
	public void ShutDownFadesAndQuits()
	{
		Open();
		Engine.Click("SHUT_DOWN");
		Engine.Run(5f);
		Assert.True(Engine.quit);
		Assert.True(Play.Get<SpriteRenderer>("BlackScreen").color.a >= 0.99f);
	}

	[Theory]
	[InlineData("RATE", "open market://details?id=com.example.puzzle")]
	[InlineData("FACEBOOK", "open https://www.facebook.com/")]
	[InlineData("LEADERBOARD", "leaderboard total_coins: 40")]
	public void ServiceButtonsDoTheirWorkAndHandControlBack(string _button, string _line)
	{
		Open();
		Engine.Click(_button);
		Assert.Contains(_line, Engine.log);
		Assert.Equal(MenuMode.GAME, Play.Get<MainMenuController>("MainMenuController").menu_mode);
	}

	[Fact]
	public void UiDigitsPadLeftRightOrCentre_AndClearToEmpty()
	{
		Engine.Reset();
		Transform holder = new GameObject("Holder").transform;
		foreach (string name in new[] { "3", "0", "4", "1", "2" })
			new GameObject(name).AddComponent<Image>().transform.parent = holder;
		Sprite[] digits = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
		Sprite empty = new Sprite { name = "-" };
		// Images sorted by name, so the five places read 0 to 4 left to right whatever order they
		// were added in.
		string Shown() => string.Concat(holder.GetComponentsInChildren<Image>().OrderBy(i => i.name).Select(i => i.sprite.name));

		// The fourth argument picks the side: -1 fills from the left, 1 from the right and 0
		// centres, as 42 in five places gives two empties before and one after.
		NumberConverter.UpdateNumberUI(holder, 42, 5, -1, digits, empty);
		Assert.Equal("42---", Shown());
		NumberConverter.UpdateNumberUI(holder, 42, 5, 1, digits, empty);
		Assert.Equal("---42", Shown());
		NumberConverter.UpdateNumberUI(holder, 42, 5, 0, digits, empty);
		Assert.Equal("--42-", Shown());
		NumberConverter.UpdateNumberUI(holder, 0, 5, 1, digits, empty);
		Assert.Equal("----0", Shown());
		NumberConverter.UpdateNumberEmptey(holder, empty);
		Assert.Equal("-----", Shown());
	}

	[Fact]
	public void GlowMovesToTheNextMaterialAtEachTopOfTheCurve()
	{
		Engine.Reset();
		MaterialRandomizer glow = Scenes.Glow();
		// The index holds through the first second and changes just after it, then again every two
		// seconds, wrapping from 2 back to 0.
		Engine.Run(1f);
		Assert.Equal(0, glow.index);
		Engine.Run(0.1f);
		Assert.Equal(1, glow.index);
		Assert.True(glow.materialCurrent.color.g > 0.8f);
		Engine.Run(2f);
		Assert.Equal(2, glow.index);
		Engine.Run(2f);
		Assert.Equal(0, glow.index);
	}
}
