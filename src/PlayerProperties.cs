/*
 * Holds one player's in-scene data and casts that player's champion skill. Start creates a
 * separate SkillManager object, so mSkillManager stays null until then. CastingSkill sends a code
 * chosen by mChampionType to it and spends a charge from SkillLeft only when the cast succeeds.
 */
using UnityEngine;

public class PlayerProperties : MonoBehaviour {
	
	// Player Properties
	public SkillManager mSkillManager;
	public string PlayerName = " Name";
	// player class.
	public int SkillLeft=1;					//SkillLeft
	public enum ChampionTypes{               
		None = 0,
		BoldStone = 1,
		Sylpheel = 2,
		Berry = 3
	}
	public ChampionTypes mChampionType;
	protected ChampionTypes ChampionType { get; set; }
	
	public int NumberofWins;
	public int ManaStones;
	
	public Texture picChampionThumbnail;
	public Texture picChampionUseSkill;
	public Texture picMinonThumbnail;
	public Texture picDialog;
	// Use this for initialization
	void Start () {
		GameObject SkillObj = new GameObject();
		SkillObj.name = "SkillManager";
		SkillObj.AddComponent<SkillManager>();
		this.mSkillManager = SkillObj.GetComponent<SkillManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//Casting Skill
	public void addSkill(int num)
	{
		SkillLeft += num;
	}
	
	public void CastingSkill() {
		// With no charge nothing is cast; ChampionTypes.None matches no case and also casts
		// nothing.
		if (SkillLeft < 1)
			return;
		Debug.Log ("CastingSkill:");
		Debug.Log (mChampionType);
		switch (this.mChampionType) {
		case ChampionTypes.BoldStone:
			Debug.Log("BoldStone's Rolling Stones Skill Activated");
			if ( mSkillManager.CastSkill(100) == true )
				SkillLeft--;
			break;
		case ChampionTypes.Sylpheel:
			Debug.Log("Sylpheel's Wind Step Skill Activated");
			if(mSkillManager.CastSkill(200) == true)
				SkillLeft--;
			break;
		case ChampionTypes.Berry:
			Debug.Log("Berry's Rocker Launcher Skill Activated");
			if(mSkillManager.CastSkill(300) == true)
				SkillLeft--;
			break;
		}
	}
}
