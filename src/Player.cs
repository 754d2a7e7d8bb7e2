/*
 * Gives each player its own SticksManager, a child object separate from GlobalStaticManager's. In
 * Start it links that manager to the player's four sticks, roll button, ground and roll texts, all
 * found by name.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	public SticksManager mSticksManager;

	private MetaInfo mMetaInfo;
	// Use this for initialization
	void Awake () {
		GameObject StickManagerObj = new GameObject("SticksManager");
		StickManagerObj.AddComponent<SticksManager>();

		StickManagerObj.transform.parent = this.transform;
		this.mSticksManager = StickManagerObj.GetComponent<SticksManager>();
		mMetaInfo = GetComponent<MetaInfo>();
	}
	void Start()
	{
		for (int i =0; i<4;i++)
		{
			// Expects children Sticks/Stick3D0 to Stick3D3; a missing one makes Find return null
			// and the chained call throw.
			mSticksManager.Stick3D[i] = transform.Find("Sticks").Find("Stick3D"+i).GetComponent<StickBehavior>();
			mSticksManager.Stick3D[i].mSticksManager = mSticksManager;
		}
		
		mSticksManager.ButtonRoll = transform.Find("buttonRoll").gameObject;
		mSticksManager.StickGround = transform.Find("StickGround").gameObject;
		mSticksManager.TxtRollsLeft = transform.Find("txtRollsLeft").gameObject;
		// Searched across the scene, so PlayerID 2 gives txtPlayer2Rolls.
		mSticksManager.TxtRolls = GameObject.Find("txtPlayer" + mMetaInfo.PlayerID + "Rolls");
	}
	
	public void ThrowSticks()
	{
		this.mSticksManager.ThrowSticks();
	}
	// Update is called once per frame
	void Update () {

	}


}
