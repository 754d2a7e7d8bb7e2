/*
 * Builds the scene's player objects from the persistent records. Start shares the
 * GlobalGameManager dictionary and, for each record, creates a child "Player" + ID under the
 * "PlayerManager" object with a PlayerProperties copy of the record, then writes the name to its
 * label. IDs with no record are skipped.
 */
using UnityEngine;
using System.Collections.Generic;
public class PlayerManager : MonoBehaviour {
	
	public Dictionary<int, PlayerInfo> Players { get; set; }
	
	// Use this for initialization
	void Awake () {
		Debug.Log ("PM Awaked");
 	}

	void Start () {
		Debug.Log ("PM Started");
		Players = GlobalStaticManager.GlobalGameManager.Players;

		for (int i=1; i<=GlobalStaticManager.GlobalGameManager.maxPlayers; i++) {
			PlayerInfo mPlayerInfo;
			if (Players.TryGetValue(i, out mPlayerInfo)) {
				GameObject mPlayer = new GameObject();
				mPlayer.name = "Player" + i;
				mPlayer.transform.parent = GameObject.Find("PlayerManager").transform;
				PlayerProperties mPlayerProp = mPlayer.AddComponent<PlayerProperties>();
				mPlayerProp.mChampionType = mPlayerInfo.Champion;
				mPlayerProp.PlayerName = mPlayerInfo.Name;
				mPlayerProp.NumberofWins = mPlayerInfo.NumberofWins;
				mPlayerProp.ManaStones = mPlayerInfo.ManaStones;
				GameObject.Find("PlayerName" + i).GetComponent<TextMesh>().text = mPlayerProp.PlayerName;
			}
		}
		Transform Heroesstatus = GameObject.Find("ViewPlayer1").transform.Find("HeroStatus");
		// Only the first HeroStatus child of view 1 gets ClickEffect, because the loop breaks
		// after one pass.
		foreach(Transform child in Heroesstatus) {
			child.GetComponent<HeroStatus>().ClickEffect();
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
