/*
 * Checks how GlobalGameManager handles player IDs beyond the two it holds at start. SetUserName
 * and SetChampion create the player on demand, while the counting and manastone calls only print a
 * message and change nothing.
 */
using UnityEngine;
using Xunit;

public class PlayerInfoTests
{
	[Fact]
	public void SetUserNameAndSetChampionMakeAPlayerThatIsMissing()
	{
		Play.Start(Scenes.Credits);
		GlobalGameManager global = GlobalStaticManager.GlobalGameManager;
		global.SetUserName(5, "Eve");
		Assert.Equal(5, global.GetPlayer(5).ID);
		Assert.Equal("Eve", global.GetPlayer(5).Name);
		global.SetChampion(6, PlayerProperties.ChampionTypes.Berry);
		Assert.Equal(PlayerProperties.ChampionTypes.Berry, global.GetPlayer(6).Champion);
		// A player created through SetChampion has no name.
		Assert.Null(global.GetPlayer(6).Name);
	}

	[Fact]
	public void CountsForAnUnknownPlayerAreOnlyLogged()
	{
		Play.Start(Scenes.Credits);
		GlobalGameManager global = GlobalStaticManager.GlobalGameManager;
		string log = Play.Log(() => {
			global.CountUpWonCount(9);
			global.AddManastone(9, 50);
			global.CountUpPlayCount(9);
		});
		Assert.Contains("CountUpWonCount Faild. PlayerID: 9 doesn't exist.", log);
		Assert.Contains("AddManastone Faild. PlayerID: 9 doesn't exist.", log);
		Assert.Contains("CountUpPlayCount Faild. PlayerID: 9 doesn't exist.", log);
		Assert.Null(global.GetPlayer(9));
		// Only the two starting players remain, so the failed calls added none.
		Assert.Equal(2, global.Players.Count);
	}
}
