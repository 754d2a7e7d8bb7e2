/*
 * Shows the named player's remaining skill count in this TextMesh on every frame.
 */
using UnityEngine;

public class txtSkillAmountBehavior : MonoBehaviour {

	// Use this for initialization

	public string PlayerName; 
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if (GameObject.Find(PlayerName) == null) return;

		PlayerProperties Player = GameObject.Find (PlayerName).GetComponent<PlayerProperties> ();
		if (Player != null) {
			// 3 gives "3 Skills left", 1 gives "1 Skill left" and 0 clears the text; a negative
			// count leaves the text unchanged.
			if (Player.SkillLeft > 1)
				GetComponent<TextMesh> ().text = Player.SkillLeft.ToString () + " Skills left";
			else
			if (Player.SkillLeft > 0)
				GetComponent<TextMesh> ().text = Player.SkillLeft.ToString () + " Skill left";

			if (Player.SkillLeft == 0)
				GetComponent<TextMesh> ().text = string.Empty;

		}
	}
}
