/*
 * Drives the menu, credits and win scenes through the Play helper and checks both what the player
 * sees and what is stored in the shared GlobalGameManager. The areas covered are logo timing,
 * names, champions, volumes, scene changes, cards, the character viewer, menu sounds and the
 * minion. Each test begins from a fresh engine through Play.Start, directly or through MenuShown,
 * and time moves only in whole frames. Values kept on the global manager outlast LoadLevel within
 * a test, so a name typed in the menu can be checked on the win screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Evaluated on every access rather than cached, so it returns whatever manager
	/// GlobalStaticManager holds at that moment.
	/// </summary>
	static GlobalGameManager Global { get { return GlobalStaticManager.GlobalGameManager; } }

	[Fact]
	public void J1_LogoStepsDownFromSixteenThenShowsThePanels()
	{
		Play.Start(Scenes.Menu);
		// Eight frames in, the logo shows its sixteenth sprite; at 98 frames it shows the first.
		Play.Frames(8);
		Assert.Equal("Textures/logo/MiveNor-Intro-Scratch_16", Play.Get<UI2DSprite>("Logo").sprite2D.name);
		Play.Frames(90);
		Assert.Equal("Textures/logo/MiveNor-Intro-Scratch_01", Play.Get<UI2DSprite>("Logo").sprite2D.name);
		// At 150 frames the panels are still hidden. By 170 the logo object is gone, both panels
		// are active and the global flag is set; other tests set that flag by hand to skip the
		// intro.
		Play.Frames(52);
		Assert.False(Play.Find("panelMain").activeSelf);
		Play.Frames(20);
		Assert.Null(Play.Find("Logo"));
		Assert.True(Play.Find("panelMain").activeSelf && Play.Find("panelBackground").activeSelf);
		Assert.True(Global.LogoHasPlayed);
	}

	[Fact]
	public void LogoThatHasPlayedShowsThePanelsAtOnce()
	{
		Play.Start(Scenes.Menu);
		// The flag is set after the scene loads but before its first frame. One frame then
		// activates the panel, and the logo is gone after the second.
		Global.LogoHasPlayed = true;
		Play.Frames(1);
		Assert.True(Play.Find("panelMain").activeSelf);
		Play.Frames(1);
		Assert.Null(Play.Find("Logo"));
	}

	/// <summary>
	/// Shared setup. The intro is marked as played and three frames are run, more than the two the
	/// previous test needs for the panel and for removing the logo.
	/// </summary>
	static void MenuShown()
	{
		Play.Start(Scenes.Menu);
		Global.LogoHasPlayed = true;
		Play.Frames(3);
	}

	[Fact]
	public void J2_TypedNamesAreSavedAndShownInGameAndOnTheWinScreen()
	{
		MenuShown();
		// The untouched second field starts with this default text, which the win screen shows
		// again later.
		Assert.Equal("Player 2", Play.Get<UIInput>("Player2UserNameInput").text);
		// Assigning the input's text updates player 1's stored name with no frame or submit in
		// between.
		Play.Get<UIInput>("Player1UserNameInput").text = "Alice";
		Assert.Equal("Alice", Global.GetPlayer(1).Name);
		Play.Click("StartGame");
		Play.Frames(3);
		Assert.Equal("Alice", Play.Get<TextMesh>("PlayerName1").text);
		// The winner is set directly and the win scene is loaded by hand, so no real game is
		// played.
		Global.Winner = 1;
		Application.LoadLevel(Scenes.Win);
		Play.Frames(2);
		Assert.Equal("Alice", Play.Get<UILabel>("WinnerName").text);
		Assert.Equal("Player 2", Play.Get<UILabel>("LabelPlayer2").text);
	}

	[Fact]
	public void J3_ClickingAChampionSavesItForItsPlayer()
	{
		MenuShown();
		Play.Click("Player2Berry");
		Assert.Equal(PlayerProperties.ChampionTypes.Berry, Global.GetPlayer(2).Champion);
		// Only player 2 changes; player 1 keeps BoldStone.
		Assert.Equal(PlayerProperties.ChampionTypes.BoldStone, Global.GetPlayer(1).Champion);
	}

	[Fact]
	public void J4_SlidersSaveTheVolumes()
	{
		MenuShown();
		// Slider values reach the global volumes without a frame in between.
		Play.Get<UISlider>("MusicSlider").value = 0.3f;
		Play.Get<UISlider>("SoundSlider").value = 0.7f;
		Assert.Equal(0.3f, Global.MusicVolume);
		Assert.Equal(0.7f, Global.SoundVolume);
	}

	[Fact]
	public void J5_StartGameRestoresThePairingAndLoadsTheBoard()
	{
		MenuShown();
		// Player 1 clicked Sylpheel, yet once the board loads player 1 holds BoldStone and player
		// 2 holds Sylpheel. StartGame's single click frame both loads the scene and sets that
		// pairing.
		Play.Click("Player1Sylpheel");
		Play.Click("StartGame");
		Assert.Equal(Scenes.Game, Application.loadedLevelName);
		Assert.Equal(PlayerProperties.ChampionTypes.BoldStone, Global.GetPlayer(1).Champion);
		Assert.Equal(PlayerProperties.ChampionTypes.Sylpheel, Global.GetPlayer(2).Champion);
	}

	[Fact]
	public void MenuButtonsLoadCreditsMenuAndReplayAndQuitEnds()
	{
		MenuShown();
		Play.Click("Credits");
		Assert.Equal(Scenes.Credits, Application.loadedLevelName);
		// The win screen is loaded twice with a winner set, once for Replay and once for Menu.
		Global.Winner = 2;
		Application.LoadLevel(Scenes.Win);
		Play.Frames(2);
		Play.Click("Replay");
		Assert.Equal(Scenes.Game, Application.loadedLevelName);
		Application.LoadLevel(Scenes.Win);
		Play.Frames(2);
		Play.Click("Menu");
		Assert.Equal(Scenes.Menu, Application.loadedLevelName);
		Play.Frames(3);
		Play.Click("Quit");
		// Quit is checked only through the engine's quit flag.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void LoadLevelOnMouseLoadsItsLevelOrQuits()
	{
		MenuShown();
		Play.Click("CreditsLink");
		Assert.Equal(Scenes.Credits, Application.loadedLevelName);
		MenuShown();
		// Setting LevelName to the text Quit makes the same link request a quit instead of a scene
		// load.
		Play.Get<LoadLevelOnMouse>("CreditsLink").LevelName = "Quit";
		Play.Click("CreditsLink");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void MenuEventManagerWithoutMetaInfoIsLogged()
	{
		MenuShown();
		// An object carrying only MenuEventManager. Its first frame must finish so that Play.Log
		// can return the message, which names the object.
		GameObject button = new GameObject("Broken");
		button.AddComponent<MenuEventManager>();
		Assert.Contains("MetaInfo is missing in Broken", Play.Log(() => Play.Frames(1)));
	}

	[Fact]
	public void J6_ClickingACardShowsOnlyItsSelectedMarkAtZZero()
	{
		MenuShown();
		Play.Click("Card1");
		Play.Click("Card2");
		Play.Frames(2);
		Assert.False(Play.Find("Card1/Selected").activeSelf);
		Assert.True(Play.Find("Card2/Selected").activeSelf);
		Assert.False(Play.Find("Card3/Selected").activeSelf);
		Vector3 card = Play.Find("Card2").transform.position;
		// The Selected mark matches its card in x and y but has z set to 0.
		Assert.Equal(new Vector3(card.x, card.y, 0), Play.Find("Card2/Selected").transform.position);
	}

	/// <summary>
	/// Aims the mouse at the button's screen point through the main camera and holds button 0 for
	/// the given frames. It releases the button without running another frame.
	/// </summary>
	static void Hold(string button, int frames)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(Play.Find(button).transform.position);
		Input.SetMouseButton(0, true);
		Play.Frames(frames);
		Input.SetMouseButton(0, false);
	}

	[Fact]
	public void J7_HoldingTheViewerButtonsTurnsAndAnimatesTheCharacter()
	{
		MenuShown();
		Transform character = Play.Find("MainCharacter").transform;
		Hold("CharacterRotateR", 10);
		// Yaw reads 342 after ten right frames and 18 after twenty left frames, which is 36
		// degrees further on after wrapping past 360. So right turns lower the angle and left
		// turns raise it.
		Assert.Equal(360 - 18, character.eulerAngles.y, 2);
		Hold("CharacterRotateL", 20);
		Assert.Equal(18, character.eulerAngles.y, 2);
		string[] buttons = { "CharacterWalk", "CharacterWait", "CharacterAttackA", "CharacterAttackB", "CharacterChoose", "CharacterDeath" };
		// Paired with buttons by index; the death button maps to the Death02 clip.
		string[] clips = { "Walk", "Wait", "AttackA", "AttackB", "Choose", "Death02" };
		for (int i = 0; i < buttons.Length; i++) {
			Hold(buttons[i], 1);
			Assert.Equal(clips[i], character.GetComponent<Animation>().clip);
		}
	}

	/// <summary>
	/// Counts menu sound clones by their instantiated name across all engine objects.
	/// </summary>
	static int Sounds() { return Engine.Objects.Count(o => o.name == "MenuSound(Clone)"); }

	[Fact]
	public void J8_SoundsSpawnOnceAndAreDestroyedAfterTheirTime()
	{
		Play.Start(Scenes.Menu);
		Play.Frames(2);
		// One sound exists at frame 2. By frame 52 a second one has spawned at (1,2,3). One is
		// destroyed by frame 162, and none remain by frame 212.
		Assert.Equal(1, Sounds());
		Play.Frames(50);
		Assert.Equal(2, Sounds());
		Assert.Equal(new Vector3(1, 2, 3), Engine.Objects.Last(o => o.name == "MenuSound(Clone)").transform.position);
		Play.Frames(110);
		Assert.Equal(1, Sounds());
		Play.Frames(50);
		Assert.Equal(0, Sounds());
	}

	[Fact]
	public void SecondSoundIsKeptWhenDestroyTimeIsBelowDelayTime()
	{
		Play.Start(Scenes.Menu);
		// With destroyTime lowered to 0.5, one clone is still present after 400 frames.
		Play.Get<Instantiating_SecondSound>("SecondSound").destroyTime = 0.5f;
		Play.Frames(400);
		Assert.Equal(1, Sounds());
	}

	[Fact]
	public void J9_MinionRollsToItsGoalAndTheCubeTurns()
	{
		Play.Start(Scenes.Menu);
		Play.Frames(700);
		// After 700 frames the minion's Rolling flag is set and it lies within 0.01 of
		// (-100,0,100).
		Assert.True(Play.Get<Animator>("BoldstoneMinion").GetBool("Rolling"));
		Assert.True(Vector3.Distance(new Vector3(-100, 0, 100), Play.Find("BoldstoneMinion").transform.position) < 0.01f);
		Play.StartGame();
		Play.Frames(10);
		// The board scene is then loaded separately; ten frames after StartGame's own three, the
		// cube's yaw reads 39.
		Assert.Equal(39, Play.Find("ExtraSkillCube").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void J24_MenuButtonReturnsToTheMenuUnlessFrozen()
	{
		Play.Start(Scenes.Credits);
		Play.Frames(2);
		// While Freeze is set, the click leaves credits loaded; once it is cleared, the same click
		// returns to the menu.
		GlobalStaticManager.GameManager.Freeze = true;
		Play.Click("MenuButton");
		Assert.Equal(Scenes.Credits, Application.loadedLevelName);
		GlobalStaticManager.GameManager.Freeze = false;
		Play.Click("MenuButton");
		Assert.Equal(Scenes.Menu, Application.loadedLevelName);
		Application.LoadLevel(Scenes.Credits);
		Play.Frames(2);
		// Holding Escape for a single frame also returns to the menu from credits.
		Input.SetKey(KeyCode.Escape, true);
		Play.Frames(1);
		Input.SetKey(KeyCode.Escape, false);
		Assert.Equal(Scenes.Menu, Application.loadedLevelName);
	}
}
