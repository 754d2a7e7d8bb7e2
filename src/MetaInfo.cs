/*
 * Values set in the Inspector that MenuEventManager reads to choose which event to bind and which
 * player and champion it applies to.
 */
using UnityEngine;

public class MetaInfo : MonoBehaviour {

	public int mPlayerID;
	public string mEventID;
	public PlayerProperties.ChampionTypes mChampion;
	public int PlayerID {
		get { return mPlayerID;	}
		set { mPlayerID = value; }
	}

	public string EventID {
		get { return mEventID; }
		set { mEventID = value; }
	}

	public PlayerProperties.ChampionTypes Champion {
		get { return mChampion; }
		set { mChampion = value; }
	}
}
