/*
 * Plays scripted scenarios of the board game end to end and checks what each one leaves behind:
 * the objects in the scene, hero and node state, whose turn it is, and the UI text. Every fact
 * first calls Play.StartGame or Play.Start, then drives the game with clicks, forced throws, moves
 * and Play.Frames steps. It reaches objects by name or "a/b" path through Play.Find and Play.Get,
 * and reaches the shared managers through GlobalStaticManager. The frame counts passed to
 * Play.Frames set how far the game runs before each check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Read from GlobalStaticManager on every use, so it always gives the manager of the game most
	/// recently started.
	/// </summary>
	static GameManager Game { get { return GlobalStaticManager.GameManager; } }

	/// <summary>
	/// The move tests treat a node as lit, meaning a hero may be moved there with a pending roll,
	/// when its isHeroCanCome flag is set.
	/// </summary>
	static bool Lit(string node) { return Play.Get<Node>(node).isHeroCanCome; }

	[Fact]
	public void J10_SetUpBuildsPlayersShowsTheOtherWallAndSelectsTheFirstHero()
	{
		Play.StartGame();
		Assert.NotNull(Play.Find("HeroManager"));
		Assert.NotNull(Play.Find("InGameSettingsManager"));
		Assert.Equal(PlayerProperties.ChampionTypes.Sylpheel, Play.Get<PlayerProperties>("Player2").mChampionType);
		Assert.Equal("Player 2", Play.Get<TextMesh>("PlayerName2").text);
		// Player 1 starts, so only the other player's Transparent overlay is shown.
		Assert.False(Play.Find("ViewPlayer1/Transparent").activeSelf);
		Assert.True(Play.Find("ViewPlayer2/Transparent").activeSelf);
		Assert.Equal(HeroStatus.state.Active, Play.Get<HeroStatus>("Status11").State);
		Assert.Equal(Play.Find("Hero11"), GlobalStaticManager.HeroManager.Hero);
		// Exactly one Player1 and exactly one root-level SticksManager may be alive, so set-up
		// makes each of them once.
		Assert.Single(Engine.Objects, o => o.name == "Player1");
		Assert.Single(Engine.Objects, o => o.name == "SticksManager" && o.transform.parent == null);
	}

	[Fact]
	public void J11_ThrowAddsTheRollACardAndTheNumber()
	{
		Play.StartGame();
		Play.Click("ViewPlayer1/buttonRoll");
		Play.Frames(2);
		// Two frames after the click, the roll button is greyed and its collider is off, so a
		// second click cannot start another throw.
		Assert.Equal(Color.grey, Play.Get<SpriteRenderer>("ViewPlayer1/buttonRoll").color);
		Assert.False(Play.Get<Collider>("ViewPlayer1/buttonRoll").enabled);
		StickBehavior[] sticks = Play.Sticks(1).Stick3D;
		// The stick results are forced while the sticks are still in the air. Two Up and two Down
		// settle as a roll of 2, and that one value drives the card sprite, the floating number
		// text and the "No Rolls" label.
		sticks[0].mStickStatus = sticks[1].mStickStatus = StickBehavior.StickStatus.Up;
		sticks[2].mStickStatus = sticks[3].mStickStatus = StickBehavior.StickStatus.Down;
		Play.Frames(130);
		Assert.Equal(new object[] { 2 }, Play.Sticks(1).Rolls.ToArray());
		Assert.Equal(2, Play.Get<StackCardBehavior>("CardStack1/StackCard").CurrentSprite);
		Assert.Equal("2", Engine.Objects.Single(o => o.name == "txtStickNumber(Clone)").GetComponent<TextMesh>().text);
		Assert.Equal("No Rolls", Play.Get<TextMesh>("ViewPlayer1/txtRollsLeft").text);
	}

	[Fact]
	public void StickCountNoneUpCountsFiveAndFourOrFiveGiveAnExtraRoll()
	{
		Play.StartGame();
		// A 5 leaves one roll left, which is an extra throw, and a 4 does the same. A 3 spends the
		// last roll and leaves 0.
		Play.Roll(1, 5);
		Assert.Equal(5, Play.Sticks(1).Rolls[0]);
		Assert.Equal(1, Play.Sticks(1).RollsLeft);
		Assert.Equal("1 Roll left", Play.Get<TextMesh>("ViewPlayer1/txtRollsLeft").text);
		Play.Roll(1, 4);
		Assert.Equal(1, Play.Sticks(1).RollsLeft);
		Play.Roll(1, 3);
		Assert.Equal(0, Play.Sticks(1).RollsLeft);
		// The label only changes after a frame has run. The singular and plural texts differ in
		// capitalisation, and each assert matches its string exactly.
		Play.Sticks(1).RollsLeft = 3;
		Play.Frames(1);
		Assert.Equal("3 Rolls Left", Play.Get<TextMesh>("ViewPlayer1/txtRollsLeft").text);
	}

	[Fact]
	public void NoThrowWithNoRollsLeftOrWhileThrowing()
	{
		Play.StartGame();
		SticksManager sticks = Play.Sticks(1);
		sticks.RollsLeft = 2;
		// With 2 rolls left, the second call comes while the first throw is still under way and is
		// ignored, so only one roll is spent.
		sticks.ThrowSticks();
		sticks.ThrowSticks();
		Assert.Equal(1, sticks.RollsLeft);
		Play.Frames(2);
		Assert.False(Play.Get<Collider>("ViewPlayer1/buttonRoll").enabled);
		Play.Frames(130);
		// With no rolls left a throw never starts, so the status stays Waiting and the button
		// stays disabled.
		sticks.RollsLeft = 0;
		sticks.ThrowSticks();
		Assert.Equal(SticksManager.ThrowStatus.Waiting, sticks.mThrowStatus);
		Play.Frames(1);
		Assert.False(Play.Get<Collider>("ViewPlayer1/buttonRoll").enabled);
	}

	[Fact]
	public void J12_ClickingAHeroSelectsItAndLightsTheNodeOfEachRoll()
	{
		Play.StartGame();
		// Both heroes start on KeyNode1. A 2 reaches nodeToKeyNode2[1]. A 5 goes through
		// nodeToKeyNode2[0], nodeToKeyNode2[1], KeyNode2 and nodeToKeyNode3[0] to
		// nodeToKeyNode3[1]. KeyNode2 is three steps away and stays unlit because no roll is 3.
		Play.Roll(1, 5);
		Play.Roll(1, 2);
		Play.Click("Hero12");
		Assert.Equal(HeroStatus.state.Active, Play.Get<HeroStatus>("Status12").State);
		Assert.Equal(HeroStatus.state.Normal, Play.Get<HeroStatus>("Status11").State);
		Assert.Equal(Play.Find("Hero12"), GlobalStaticManager.HeroManager.Hero);
		Assert.Equal(Play.Find("Hero12"), Play.Get<CameraHeroBehavior>("CameraHero").ZoomTarget);
		Assert.Equal(Play.Find("KeyNode1").transform.position, Play.Find("SelectCircle").transform.position);
		Assert.True(Lit("nodeToKeyNode2[1]"));
		Assert.True(Lit("nodeToKeyNode3[1]"));
		Assert.False(Lit("KeyNode2"));
	}

	[Fact]
	public void OtherPlayersIconsAreGreyAndItsHeroesCannotBeSelected()
	{
		Play.StartGame();
		// The opponent's status icon starts greyed with its collider off. Clicking either that
		// icon or its hero leaves Hero11 selected.
		Assert.Equal(Color.grey, Play.Get<SpriteRenderer>("Status21").color);
		Assert.False(Play.Get<BoxCollider>("Status21").enabled);
		Play.Click("Hero21");
		Play.Click("Status21");
		Assert.Equal(Play.Find("Hero11"), GlobalStaticManager.HeroManager.Hero);
	}

	[Fact]
	public void ShortcutIsTakenOnlyAfterStoppingOnTheKeyNode()
	{
		Play.StartGame();
		// The 4 lights the node past KeyNode2 on the normal path and the 3 lights KeyNode2 itself.
		// Only after stopping there does the remaining 4 light a node on the KeyNode4 branch.
		Play.Roll(1, 4);
		Play.Roll(1, 3);
		Assert.True(Lit("nodeToKeyNode3[0]"));
		Assert.True(Lit("KeyNode2"));
		Play.Move("KeyNode2");
		Assert.Equal(Play.Find("KeyNode2"), Play.Hero("Hero11").CurrentNode);
		Assert.True(Lit("KeyNode4/nodeToExitButton[1]"));
		Play.Move("KeyNode4/nodeToExitButton[1]");
		Assert.Equal(Play.Find("KeyNode4/nodeToExitButton[1]"), Play.Hero("Hero11").CurrentNode);
		// PrevKeyNode records KeyNode2 as the key node the hero passed before taking the branch.
		Assert.Equal(Play.Find("KeyNode2"), Play.Hero("Hero11").PrevKeyNode);
	}

	[Fact]
	public void J13_MovingSpendsTheRollAndItsCardAndTheExtraSkillNodeAddsACharge()
	{
		Play.StartGame();
		Play.Roll(1, 4);
		// The move spends the roll and its card together, so both lists end empty.
		Play.Move("nodeToKeyNode3[0]");
		HeroBehavior hero = Play.Hero("Hero11");
		Assert.Equal(Play.Find("nodeToKeyNode3[0]"), hero.CurrentNode);
		Assert.Equal(Play.Find("KeyNode2"), hero.PrevNode);
		Assert.Empty(Play.Sticks(1).Rolls);
		Assert.Empty(Play.Sticks(1).CardStack);
		// From nodeToKeyNode3[0], a 2 reaches KeyNode3, which raises the skill charges from the
		// starting 1 to 2. With no rolls left, the turn passes to player 2.
		Play.Roll(1, 2);
		Play.Move("KeyNode3");
		Assert.Equal(Play.Find("KeyNode3"), hero.CurrentNode);
		Assert.Equal(2, Play.Get<PlayerProperties>("Player1").SkillLeft);
		Assert.Equal(2, Game.CurrentPlayer);
	}

	/// <summary>
	/// Sets CurrentNode, TargetNode and the world position together, so the hero counts as already
	/// standing on the node without a move being played.
	/// </summary>
	static void PutHero(string hero, string node)
	{
		HeroBehavior h = Play.Hero(hero);
		h.CurrentNode = h.TargetNode = Play.Find(node);
		h.transform.position = Play.Find(node).transform.position;
	}

	[Fact]
	public void J16_ExitButtonSendsTheHeroToExitWhereItCompletes()
	{
		Play.StartGame();
		PutHero("Hero11", "nodeToExitButton[0]");
		// From nodeToExitButton[0], a 3 lights ExitButton. Clicking it retargets the hero to Exit.
		Play.Roll(1, 3);
		Assert.True(Lit("ExitButton"));
		Play.Click("ExitButton");
		Assert.Equal(Play.Find("Exit"), Play.Hero("Hero11").TargetNode);
		Play.Frames(150);
		Assert.Null(Play.Find("Hero11"));
		Assert.Null(Play.Find("Status11"));
		// The level stays Game because Hero12 of the same team has not finished.
		Assert.Equal(Scenes.Game, Application.loadedLevelName);
	}

	[Fact]
	public void FinishingWithRollsLeftRemovesItsOwnStatusIconAfterAnother()
	{
		Play.StartGame();
		PutHero("Hero12", "nodeToExitButton[0]");
		Play.Click("Status12");
		Play.Roll(1, 4);
		Play.Click("ExitButton");
		// Frames are stepped one at a time, up to 200, until Hero12 is gone. After that, its
		// status icon has been removed and the remaining hero's icon is active.
		for (int i = 0; i < 200 && Play.Find("Hero12") != null; i++) Play.Frames(1);
		Assert.Null(Play.Find("Status12"));
		Assert.Equal(HeroStatus.state.Active, Play.Get<HeroStatus>("Status11").State);
	}

	[Fact]
	public void J14_EndingOnAnOpponentThrowsItBackWithOneExtraRoll()
	{
		Play.StartGame();
		// A 3 gives no extra roll, so after the move the turn passes to player 2. Player 2's 3
		// then ends on the node where Hero11 stands.
		Play.Roll(1, 3);
		Play.Move("KeyNode2");
		Assert.Equal(2, Game.CurrentPlayer);
		Play.Roll(2, 3);
		Play.Move("KeyNode2");
		// The captured hero is sent back to KeyNode1, both as its node and in world position. The
		// capturing player gets one roll and keeps the turn.
		Assert.Equal(Play.Find("KeyNode1"), Play.Hero("Hero11").CurrentNode);
		Assert.Equal(Play.Find("KeyNode1").transform.position, Play.Find("Hero11").transform.position);
		Assert.Equal(1, Play.Sticks(2).RollsLeft);
		Assert.True(Play.Get<AudioSource>("SEKnockout").isPlaying);
		Assert.Equal(2, Game.CurrentPlayer);
	}

	[Fact]
	public void ACapturedHeroLeavesItsPartnersStack()
	{
		Play.StartGame();
		PutHero("Hero11", "KeyNode2");
		PutHero("Hero21", "KeyNode2");
		PutHero("Hero22", "KeyNode2");
		// Hero21 and Hero22 are first stacked together. When Hero11 then takes Hero21, Hero22's
		// stack list is emptied.
		GlobalStaticManager.HeroManager.HeroInteracted(Play.Find("Hero21"), Play.Find("Hero22"));
		GlobalStaticManager.HeroManager.HeroInteracted(Play.Find("Hero11"), Play.Find("Hero21"));
		Assert.Empty(Play.Hero("Hero22").StackedUnits);
	}

	[Fact]
	public void RollingStonesCapturesOnTheWayWithOneExtraRollPerMove()
	{
		Play.StartGame();
		// The two opposing heroes are placed on the path nodes between KeyNode1 and KeyNode2.
		// Sixty frames let those moves finish before the skill is cast.
		GlobalStaticManager.HeroManager.MoveHero(Play.Find("Hero21"), Play.Find("nodeToKeyNode2[0]"));
		GlobalStaticManager.HeroManager.MoveHero(Play.Find("Hero22"), Play.Find("nodeToKeyNode2[1]"));
		Play.Frames(60);
		Play.Click("SkillButton");
		Play.Roll(1, 3);
		Play.Move("KeyNode2");
		Assert.Equal(HeroBehavior.state.Normal, Play.Hero("Hero21").State);
		Assert.Equal(Play.Find("KeyNode1"), Play.Hero("Hero21").CurrentNode);
		Assert.Equal(Play.Find("KeyNode1"), Play.Hero("Hero22").CurrentNode);
		// Both heroes passed on the way are sent back to KeyNode1, yet the move gives only one
		// extra roll.
		Assert.Equal(1, Play.Sticks(1).RollsLeft);
	}

	[Fact]
	public void NothingHappensOnTheStartNode()
	{
		Play.StartGame();
		GlobalStaticManager.HeroManager.HeroInteracted(Play.Find("Hero11"), Play.Find("Hero21"));
		GlobalStaticManager.HeroManager.HeroInteracted(Play.Find("Hero11"), Play.Find("Hero12"));
		Assert.Equal(HeroBehavior.state.Normal, Play.Hero("Hero21").State);
		Assert.Empty(Play.Hero("Hero11").StackedUnits);
		// The count of rolls left plus pending rolls stays at the starting 1, so no extra roll was
		// granted on KeyNode1.
		Assert.Equal(0, Play.Sticks(1).RollsLeft + Play.Sticks(1).Rolls.Count - 1);
	}

	[Fact]
	public void J15_EndingOnAnOwnHeroStacksThemAndTheyMoveTogether()
	{
		Play.StartGame();
		// Each 4 gives an extra roll, so player 1 keeps the turn through both moves. That is why a
		// roll is still left after the second one.
		Play.Roll(1, 4);
		Play.Move("nodeToKeyNode3[0]");
		Play.Click("Status12");
		Play.Roll(1, 4);
		Play.Move("nodeToKeyNode3[0]");
		HeroBehavior a = Play.Hero("Hero12"), b = Play.Hero("Hero11");
		Assert.Contains(b.gameObject, a.StackedUnits.Cast<GameObject>());
		Assert.Contains(a.gameObject, b.StackedUnits.Cast<GameObject>());
		Vector3 node = Play.Find("nodeToKeyNode3[0]").transform.position;
		// Stacked heroes stand apart on the node, with offsets of (-10, 0, 10) and (9, 0, 10) from
		// its position.
		Assert.Equal(node + new Vector3(-10, 0, 10), a.transform.position);
		Assert.Equal(node + new Vector3(9, 0, 10), b.transform.position);
		Assert.Equal(1, Play.Sticks(1).RollsLeft);
		// Moving the selected hero one step carries its stacked partner along to the same node.
		Play.Roll(1, 1);
		Play.Move("nodeToKeyNode3[1]");
		Assert.Equal(Play.Find("nodeToKeyNode3[1]"), b.CurrentNode);
		Assert.Equal(Play.Find("nodeToKeyNode3[1]"), a.CurrentNode);
	}

	[Fact]
	public void J17_ChangeTurnWrapsAndResetsTheTurn()
	{
		Play.StartGame();
		Play.Find("Player2").GetComponent<PlayerProperties>().CastingSkill();
		Play.Frames(1);
		// CurrentPlayer is set directly, so the skill button acts for player 2.
		Game.CurrentPlayer = 2;
		Play.Click("SkillButton");
		Assert.NotNull(Play.Find("SylpheelSkill(Clone)"));
		Game.ChangeTurn();
		Play.Frames(1);
		// ChangeTurn wraps from player 2 back to 1. It clears the active skill and its effect,
		// shows the turn shade, swaps the overlays and gives only the new player a roll.
		Assert.Equal(1, Game.CurrentPlayer);
		Assert.Null(Play.Find("SylpheelSkill(Clone)"));
		Assert.Equal(-1, GlobalStaticManager.HeroManager.ActivatedSkill);
		Assert.NotNull(Play.Find("ShadeChangeTurn(Clone)"));
		Assert.False(Play.Find("ViewPlayer1/Transparent").activeSelf);
		Assert.True(Play.Find("ViewPlayer2/Transparent").activeSelf);
		Assert.Equal(1, Play.Sticks(1).RollsLeft);
		Assert.Equal(0, Play.Sticks(2).RollsLeft);
		Game.ChangeTurn();
		Play.Frames(1);
		// A second change goes back to player 2 and selects that team's first hero and icon.
		Assert.Equal(2, Game.CurrentPlayer);
		Assert.Equal(HeroStatus.state.Active, Play.Get<HeroStatus>("Status21").State);
		Assert.Equal(Play.Find("Hero21"), GlobalStaticManager.HeroManager.Hero);
	}

	[Fact]
	public void J18_TeamWithNoHeroLeftWinsAndTheWinScreenShowsTheCounts()
	{
		Play.StartGame();
		// Both of player 1's heroes are sent to Exit. Once neither is left, the Win scene loads
		// with player 1 as winner, and the labels show the counts asserted below.
		GlobalStaticManager.HeroManager.MoveHero(Play.Find("Hero11"), Play.Find("Exit"));
		GlobalStaticManager.HeroManager.MoveHero(Play.Find("Hero12"), Play.Find("Exit"));
		Play.Frames(400);
		Assert.Equal(Scenes.Win, Application.loadedLevelName);
		Play.Frames(1);
		Assert.Equal(1, GlobalStaticManager.GlobalGameManager.Winner);
		Assert.Equal("50", Play.Get<UILabel>("Player1ManaStone").text);
		Assert.Equal("1", Play.Get<UILabel>("Player1WinCount").text);
		Assert.Equal("0", Play.Get<UILabel>("Player2WinCount").text);
		Assert.Equal("1", Play.Get<UILabel>("Player2PlayCount").text);
		Assert.Equal("thumbTeam1", Play.Get<UISprite>("WinnerSprite").spriteName);
		Assert.Equal("Player 1", Play.Get<UILabel>("WinnerName").text);
	}

	[Fact]
	public void WinnerOutOfRangeIsLoggedAndNothingIsFilled()
	{
		// Winner values of 0 and 3 lie outside players 1 and 2. Each is logged, and the labels are
		// left empty.
		foreach (int winner in new[] { 0, 3 }) {
			Play.Start(Scenes.Win);
			GlobalStaticManager.GlobalGameManager.Winner = winner;
			Assert.Contains("WinManager::Something went wrong.", Play.Log(() => Play.Frames(1)));
			Assert.Equal("", Play.Get<UILabel>("WinnerName").text);
			Assert.Equal("", Play.Get<UILabel>("Player1PlayCount").text);
		}
	}

	[Fact]
	public void J19_SkillsSpendAChargeShowTheShadeAndTheSkillCamera()
	{
		Play.StartGame();
		Play.Click("SkillButton");
		// Player 1's skill sets ActivatedSkill to 100 and spends the single starting charge. It
		// also fires the "Skill" trigger and turns the skill camera on for 101 frames.
		Assert.Equal(100, GlobalStaticManager.HeroManager.ActivatedSkill);
		Assert.Equal(0, Play.Get<PlayerProperties>("Player1").SkillLeft);
		Assert.Contains("Skill", Play.Get<Animator>("Hero11/Boldstone").Triggers);
		Assert.NotNull(Play.Find("shadeSkillActivated(Clone)"));
		Assert.True(Play.Get<Camera>("Hero11/SkillCamera").enabled);
		// The charge text is empty at 0, singular at 1 and plural from 2.
		Assert.Equal("", Play.Get<TextMesh>("txtSkillAmount1").text);
		Assert.Equal("1 Skill left", Play.Get<TextMesh>("txtSkillAmount2").text);
		Play.Frames(101);
		Assert.False(Play.Get<Camera>("Hero11/SkillCamera").enabled);
		GlobalStaticManager.HeroManager.ActivatedSkill = -1;
		// With no charges left, clicking the button leaves ActivatedSkill at -1.
		Play.Click("SkillButton");
		Assert.Equal(-1, GlobalStaticManager.HeroManager.ActivatedSkill);
		Play.Get<PlayerProperties>("Player1").addSkill(2);
		Play.Frames(1);
		Assert.Equal("2 Skills left", Play.Get<TextMesh>("txtSkillAmount1").text);
	}

	[Fact]
	public void ChampionsCastTheirOwnSkillAndNoneCastsNothing()
	{
		Play.StartGame();
		PlayerProperties player = Play.Get<PlayerProperties>("Player1");
		// Berry gives 300 on the player's own skill manager and Sylpheel gives 200. None casts
		// nothing and keeps the charge.
		player.mChampionType = PlayerProperties.ChampionTypes.Berry;
		player.CastingSkill();
		Assert.Equal(300, player.mSkillManager.ActivatedSkill);
		player.SkillLeft = 1;
		player.mChampionType = PlayerProperties.ChampionTypes.Sylpheel;
		player.CastingSkill();
		Assert.Equal(200, GlobalStaticManager.HeroManager.ActivatedSkill);
		player.SkillLeft = 1;
		player.mChampionType = PlayerProperties.ChampionTypes.None;
		player.CastingSkill();
		Assert.Equal(1, player.SkillLeft);
	}

	[Fact]
	public void WindStepLightsAndTakesTheBBranchWithItsEffectFollowingTheHero()
	{
		Play.StartGame();
		// Two frames after the change, player 2 casts, and a 4 lights the B branch out of
		// KeyNode2.
		Game.ChangeTurn();
		Play.Frames(2);
		Play.Click("SkillButton");
		Play.Roll(2, 4);
		Assert.True(Lit("KeyNode2/nodeToKeyNode4[0]"));
		Play.Move("KeyNode2/nodeToKeyNode4[0]");
		Assert.Equal(Play.Find("KeyNode2/nodeToKeyNode4[0]"), Play.Hero("Hero21").CurrentNode);
		Vector3 hero = Play.Find("Hero21").transform.position;
		// The skill effect follows the hero, ending less than 1 unit from it.
		Assert.True(Vector3.Distance(hero, Play.Find("SylpheelSkill(Clone)").transform.position) < 1);
	}

	[Fact]
	public void J22_EventMessageShowsTheTextInItsColourForItsTime()
	{
		Play.StartGame();
		// The default message is black. It is still present after 99 frames and gone by frame 101.
		// With a time of 0.5 it is gone within 27 frames.
		Game.EventMessage("Hello");
		TextMesh text = Play.Get<TextMesh>("ShadeEvent(Clone)");
		Assert.Equal("Hello", text.text);
		Assert.Equal(Color.black, text.color);
		Play.Frames(99);
		Assert.NotNull(Play.Find("ShadeEvent(Clone)"));
		Play.Frames(2);
		Assert.Null(Play.Find("ShadeEvent(Clone)"));
		Game.EventMessage("Red", 0.5f, new Color(1, 0, 0, 1));
		Assert.Equal(new Color(1, 0, 0, 1), Play.Get<TextMesh>("ShadeEvent(Clone)").color);
		Play.Frames(27);
		Assert.Null(Play.Find("ShadeEvent(Clone)"));
	}

	[Fact]
	public void J23_MapConnectsAtStartOrOnceWhenGenerateIsClicked()
	{
		Play.StartGame();
		// At the start, KeyNode1 leads through the path nodes and KeyNode2 branches on NextB. The
		// map counts 14 nodes.
		Assert.Equal(Play.Find("nodeToKeyNode2[0]"), Play.Get<Node>("KeyNode1").NextA);
		Assert.Equal(Play.Find("KeyNode2"), Play.Get<Node>("nodeToKeyNode2[1]").NextA);
		Assert.Equal(Play.Find("KeyNode2/nodeToKeyNode4[0]"), Play.Get<Node>("KeyNode2").NextB);
		Assert.Equal(Play.Find("KeyNode1"), Play.Get<MapManager>("Map").StartNode);
		Assert.Equal(14, Play.Get<MapManager>("Map").NodeCount);
		Play.Start(Scenes.MapGenerate);
		Play.Frames(3);
		// In the MapGenerate scene, KeyNode1 first points straight at KeyNode2. Clicking generate
		// twice connects the path, and the count stays 14 rather than doubling.
		Assert.Equal(Play.Find("KeyNode2"), Play.Get<Node>("KeyNode1").NextA);
		Play.Click("generate");
		Play.Click("generate");
		Assert.Equal(14, Play.Get<MapManager>("Map").NodeCount);
		Assert.Equal(Play.Find("nodeToKeyNode2[0]"), Play.Get<Node>("KeyNode1").NextA);
	}

	[Fact]
	public void J25_MoveHeroMovesTheSelectedHeroByCountOrLogsWithoutAHero()
	{
		Play.StartGame();
		// SendMessage with a count moves the selected hero 4 nodes within 80 frames, then clears
		// MovingByCount.
		Play.Find("HeroManager").SendMessage("MoveHero", 4);
		Play.Frames(80);
		Assert.Equal(Play.Find("nodeToKeyNode3[0]"), Play.Hero("Hero11").CurrentNode);
		Assert.False(Play.Hero("Hero11").MovingByCount);
		GlobalStaticManager.HeroManager.Hero = null;
		Assert.Contains("No hero object to move.", Play.Log(() => GlobalStaticManager.HeroManager.MoveHero(2)));
	}

	[Fact]
	public void J26_TmpHeroBehaviorTakesTheLongerWayUnlessItMayTakeTheShortcut()
	{
		Play.StartGame();
		// The tmpHeroBehavior is made with new, without a GameObject. Only its node fields and
		// path methods are used.
		tmpHeroBehavior hero = new tmpHeroBehavior();
		hero.CurrentNode = Play.Find("KeyNode2");
		hero.PrevKeyNode = Play.Find("KeyNode1");
		// From KeyNode2, the path lengths asserted are 9 to the normal-path node and 5 to the
		// branch node. FindNextNode still picks the normal path unless the shortcut is allowed.
		Assert.Equal(9, hero.FindShortestPath(Play.Find("nodeToKeyNode3[0]")));
		Assert.Equal(5, hero.FindShortestPath(Play.Find("KeyNode2/nodeToKeyNode4[0]")));
		Assert.Equal(Play.Find("nodeToKeyNode3[0]"), hero.FindNextNode());
		hero.BeAbleToTakeShortCut = true;
		Assert.Equal(Play.Find("KeyNode2/nodeToKeyNode4[0]"), hero.FindNextNode());
		// Taking the shortcut clears the permission, so it holds for one choice only.
		Assert.False(hero.BeAbleToTakeShortCut);
		hero.CurrentNode = Play.Find("KeyNode1");
		Assert.Equal(Play.Find("nodeToKeyNode2[0]"), hero.FindNextNode());
	}
}
