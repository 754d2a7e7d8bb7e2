/*
 * Holds player records and settings across scene loads. Awake marks the object to survive loads
 * and fills one default PlayerInfo per ID from 1 to maxPlayers. Other scenes read and update these
 * records through helpers keyed by ID, and the scene methods load scenes by the stored names.
 */
using UnityEngine;
using System.Collections.Generic;
public class GlobalGameManager : MonoBehaviour {

	// Player Informations
	public Dictionary<int, PlayerInfo> mPlayers;
	public Dictionary<int, PlayerInfo> Players {
		get { return mPlayers; }
		set { mPlayers = value; }
	}
	public int maxPlayers = 2;

	// Settings
	public float mSoundVolume;

	public float SoundVolume {
		get { return mSoundVolume; }
		set { mSoundVolume = value; }
	}

	public float mMusicVolume;

	public float MusicVolume {
		get { return mMusicVolume; }
		set { mMusicVolume = value; }
	}

	// The Winner of a Game
	public int mWinner;

	public int Winner {
		get { return mWinner; }
		set { mWinner = value; }
	}

	public string NameOfMapScene = "GameScene3D_new_layout";
	public string NameOfCreditsScene = "Credits";
	public string NameOfMenuScene = "CutinScene";

	public bool LogoHasPlayed { get; set;}

	void Awake () {
		// Without this, the Players dictionary and the recorded Winner would be lost when the map
		// or win scene loads.
		DontDestroyOnLoad(this);
		Debug.Log("GlobalGameManager Awaked");
		Players = new Dictionary<int, PlayerInfo>();
		SetDefaultPlayers();
	}
	// Use this for initialization
	void Start () {
		Debug.Log("GlobalGameManager Started");
	}
	
	/// <summary>
	/// Returns the default value of PlayerInfo when the ID is absent, so callers have to handle
	/// that result.
	/// </summary>
	public PlayerInfo GetPlayer(int playerID) {
		PlayerInfo player;
		Players.TryGetValue(playerID, out player);
		return player;
	}

	/// <summary>
	/// Assumes an empty dictionary, since Add throws on an existing key. Odd IDs get BoldStone and
	/// even IDs get Sylpheel, so with maxPlayers 2, "Player 1" plays BoldStone and "Player 2" plays
	/// Sylpheel.
	/// </summary>
	public void SetDefaultPlayers() {
		for (int i=1; i<=maxPlayers; i++) {
			PlayerInfo mPlayerInfo = new PlayerInfo();
			mPlayerInfo.Name = "Player " + i;
			mPlayerInfo.ID = i;
			if (i % 2 == 1) {
				mPlayerInfo.Champion = PlayerProperties.ChampionTypes.BoldStone;
			}
			else {
				mPlayerInfo.Champion = PlayerProperties.ChampionTypes.Sylpheel;
			}
			Players.Add(i, mPlayerInfo);
		}
	}

	/// <summary>
	/// Sets the champions for IDs 1 and 2 whatever was chosen before, then loads the map scene;
	/// Replay does the same.
	/// </summary>
	public void StartGame() {
		SetChampion(1, PlayerProperties.ChampionTypes.BoldStone);
		SetChampion(2, PlayerProperties.ChampionTypes.Sylpheel);
		Application.LoadLevel(NameOfMapScene);
	}

	public void Replay() {
		SetChampion(1, PlayerProperties.ChampionTypes.BoldStone);
		SetChampion(2, PlayerProperties.ChampionTypes.Sylpheel);
		Application.LoadLevel(NameOfMapScene);
	}
	
	public void Credits() {
		Application.LoadLevel(NameOfCreditsScene);
	}
	
	public void Menu() {
		Application.LoadLevel(NameOfMenuScene);
	}
	
	public void QuitGame() {
		Application.Quit();
	}

	/// <summary>
	/// Updates the name when the ID exists; otherwise adds a new record with only ID and name set.
	/// SetChampion follows the same pattern.
	/// </summary>
	public void SetUserName(int playerID, string username) {
		PlayerInfo mPlayerInfo;
		if (Players.TryGetValue(playerID, out mPlayerInfo)) {
			Debug.Log ("PlayerInfo Updated");
			mPlayerInfo.Name = username;
		}
		else {
			Debug.Log ("PlayerInfo Created");
			mPlayerInfo = new PlayerInfo();
			mPlayerInfo.ID = playerID;
			mPlayerInfo.Name = username;
			Players.Add(playerID, mPlayerInfo);
		}
	}

	public void SetChampion(int playerID, PlayerProperties.ChampionTypes champion) {
		PlayerInfo mPlayerInfo;
		if (Players.TryGetValue(playerID, out mPlayerInfo)) {
			Debug.Log ("PlayerInfo Updated");
			mPlayerInfo.Champion = champion;
		}
		else {
			Debug.Log ("PlayerInfo Created");
			mPlayerInfo = new PlayerInfo();
			mPlayerInfo.ID = playerID;
			mPlayerInfo.Champion = champion;
			Players.Add(playerID, mPlayerInfo);
		}
	}

	/// <summary>
	/// A missing ID only logs a message; the same holds for AddManastone and CountUpPlayCount.
	/// </summary>
	public void CountUpWonCount(int playerID) {
		PlayerInfo mPlayerInfo;
		if (Players.TryGetValue(playerID, out mPlayerInfo)) {
			Debug.Log ("PlayerInfo Updated");
			mPlayerInfo.NumberofWins++;
		}
		else {
			Debug.Log ("CountUpWonCount Faild. PlayerID: " + playerID + " doesn't exist.");
		}
	}
	
	public void AddManastone(int playerID, int manastone) {
		PlayerInfo mPlayerInfo;
		if (Players.TryGetValue(playerID, out mPlayerInfo)) {
			Debug.Log ("PlayerInfo Updated");
			mPlayerInfo.ManaStones += manastone;
		}
		else {
			Debug.Log ("AddManastone Faild. PlayerID: " + playerID + " doesn't exist.");
		}
	}

	public void CountUpPlayCount(int playerID) {
		PlayerInfo mPlayerInfo;
		if (Players.TryGetValue(playerID, out mPlayerInfo)) {
			Debug.Log ("PlayerInfo Updated");
			mPlayerInfo.PlayCount++;
		}
		else {
			Debug.Log ("CountUpPlayCount Faild. PlayerID: " + playerID + " doesn't exist.");
		}
	}
}
