/*
 * A plain record of one player's name, champion and statistics.
 */
using UnityEngine;

public class PlayerInfo {
	
	public int ID { get; set; }
	public string Name { get; set; }
	public PlayerProperties.ChampionTypes Champion { get; set; }
	public int NumberofWins { get; set; }
	public int ManaStones { get; set; }
	public int PlayCount { get; set; }
}
