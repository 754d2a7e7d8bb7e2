/*
 * On start, checks that Winner is between 1 and maxPlayers. It then fills each player's mana
 * stone, win, play count and name labels, and shows the winner's team thumbnail and name.
 */
using UnityEngine;

public class WinManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int maxPlayers = GlobalStaticManager.GlobalGameManager.maxPlayers;
	
		int winner = GlobalStaticManager.GlobalGameManager.Winner;
		// An out-of-range winner is logged and leaves every label unfilled.
		if(winner > maxPlayers || winner <= 0) {
			Debug.Log( "WinManager::Something went wrong.");
			return;
		}

		PlayerInfo[] player =new PlayerInfo[maxPlayers];
		for(int i = 0; i < maxPlayers; i++) {
			int playerId = i + 1;
			player[i] = GlobalStaticManager.GlobalGameManager.GetPlayer(playerId);

			GameObject.Find("Player" + playerId + "ManaStone").GetComponent<UILabel>().text = player[i].ManaStones.ToString();
			GameObject.Find("Player" + playerId + "WinCount").GetComponent<UILabel>().text = player[i].NumberofWins.ToString();
			GameObject.Find("Player" + playerId + "PlayCount").GetComponent<UILabel>().text = player[i].PlayCount.ToString();
			GameObject.Find("LabelPlayer" + playerId).GetComponent<UILabel>().text = player[i].Name;

			GameObject.Find("LabelPlayer" + playerId).GetComponent<UILabel>().text = player[i].Name;
		}

		// For example, winner 2 shows sprite "thumbTeam2" and the name in player[1].
		GameObject.Find("WinnerSprite").GetComponent<UISprite>().spriteName = "thumbTeam" + winner;
		GameObject.Find("WinnerName").GetComponent<UILabel>().text = player[winner - 1].Name;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
