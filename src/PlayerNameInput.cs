/*
 * At start, fills each player's name input (Player1UserNameInput up to the maxPlayers-th) with
 * that player's stored name. Players whose input object is not found are skipped.
 */
using UnityEngine;

public class PlayerNameInput : MonoBehaviour {

	public PlayerNameInput() {}

	void Start () {

		int maxPlayers = GlobalStaticManager.GlobalGameManager.maxPlayers;
		PlayerInfo[] player =new PlayerInfo[maxPlayers];
		for(int i = 0; i < maxPlayers; i++) {
			int playerId = i + 1;
			player[i] = GlobalStaticManager.GlobalGameManager.GetPlayer(playerId);

			GameObject playerName = GameObject.Find("Player"+playerId+"UserNameInput");
			if(playerName != null) {
				UIInput input = playerName.GetComponent<UIInput>();
				input.text = player[i].Name;
			}
		}
	}
}
