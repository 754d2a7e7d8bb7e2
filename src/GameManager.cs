/*
 * Drives one match: Awake caches each view's transparent wall group and selects the current
 * player's view, and Update checks every frame whether a team has no unfinished heroes left.
 * ChangeTurn rotates CurrentPlayer, then resets skills, sticks and walls for the new turn. A win
 * is recorded in the persistent GlobalGameManager before the win scene loads.
 */
using UnityEngine;
public class GameManager : MonoBehaviour {
	public enum gameStatus {
		Idle,
		Win
	}
	public gameStatus GameStatus { get; set; }    //프로퍼티 형태.
	public bool pause;
	public bool Freeze;
	public bool gaveExtra;
	public int maxPlayers;
	public int CurrentPlayer;
	public int NumberofPlayers;
	public int WonPlayer;
	public GameObject Player;
	
	public GameObject[] mTransparentWalls;
	
	
	void Awake () {
		Debug.Log("GM Awake");
		maxPlayers = GlobalStaticManager.GlobalGameManager.maxPlayers;
		CurrentPlayer = 1;
		NumberofPlayers = 2;
		WonPlayer = 0;
		// This is filled before ToggleTheTransparent and SetThePlayer run, since they read the
		// array and CurrentPlayer; group i belongs to view i+1.
		mTransparentWalls = new GameObject[NumberofPlayers];
		for (int i = 0; i < NumberofPlayers; i++) {
			// .transform.Find("Transparent") points to the group for each set, not individually.
			mTransparentWalls[i] = GameObject.Find ("ViewPlayer" + (i + 1)).transform.Find("Transparent").gameObject; 
		}
		ToggleTheTransparent();
		SetThePlayer();
	}
	void Start () {
		GameStatus = gameStatus.Idle;
	}
	
	void Update (){
		
		// getUnitLeft returns -1 when no "Heroes" object exists, so a scene without heroes never
		// counts as a win. If several teams reach 0 in the same frame, the highest number is kept.
		for(int i = 1; i <= maxPlayers; i++){
			if(getUnitLeft(i) == 0){
				WonPlayer = i;
				GameStatus = gameStatus.Win;
			}
		}
		// Every player gets a play counted, but only the winner gets a win and 50 mana stones.
		if (GameStatus == gameStatus.Win) {
			GlobalStaticManager.GlobalGameManager.CountUpWonCount(WonPlayer);
			GlobalStaticManager.GlobalGameManager.AddManastone(WonPlayer, 50);
			for (int i = 1; i <= maxPlayers; i++) {
				GlobalStaticManager.GlobalGameManager.CountUpPlayCount(i);
			}
			GlobalStaticManager.GlobalGameManager.Winner = WonPlayer;
			Application.LoadLevel("WinScreen");
			Debug.Log (WonPlayer);
		}
	}
	
	public void SetThePlayer()
	{
		Player = GameObject.Find("ViewPlayer" + CurrentPlayer);
	}
	
	/// <summary>
	/// Enables every group, then hides only the current player's group at index CurrentPlayer - 1,
	/// so CurrentPlayer must already be updated when this runs.
	/// </summary>
	public void ToggleTheTransparent()
	{
		for (int i = 0; i < NumberofPlayers; i++) {
			mTransparentWalls[i].active = true;
		}
		mTransparentWalls[CurrentPlayer - 1].active = false;
	}
	
	public void ChangeTurn()
	{
		// -1 fails the range check in the private overload, so the turn always advances in
		// rotation.
		ChangeTurn(-1);
	}
	
	public void ShowChangeTurn() {
		Instantiate(Resources.Load("Prefabs/ShadeChangeTurn") as GameObject);
	}
	
	private void ChangeTurn(int Team)
	{
		GameObject.Find("SelectCircle").transform.position = new Vector3(247f,17f,1280f);
		foreach(Transform child in GameObject.Find("Heroes").transform) {
			HeroBehavior.state thisState = child.GetComponent<HeroBehavior>().State;
		}
		if(Team > 0 && Team < NumberofPlayers) {
			CurrentPlayer = Team;
		}
		else {
			CurrentPlayer++;
			// Keeps the number in 1..NumberofPlayers: with 2 players, 1 becomes 2 % 2 = 0, which
			// is mapped to 2, and 2 becomes 3 % 2 = 1.
			CurrentPlayer = CurrentPlayer % NumberofPlayers;
			if(CurrentPlayer == 0)
				CurrentPlayer = NumberofPlayers;
		}
		foreach(Transform child in GameObject.Find("PlayerManager").transform) {
						child.GetComponent<PlayerProperties>().mSkillManager.FinishSkill();
		}
		Debug.Log ("2");
		GlobalStaticManager.HeroManager.ActivatedSkill = -1;
		GameObject sylpheelSkill = GameObject.Find("SylpheelSkill(Clone)");
		if(sylpheelSkill != null)
			sylpheelSkill.GetComponent<SylpheelSkillBehavior>().Kill();
		ShowChangeTurn();
		ToggleTheTransparent();
		// Sticks are cleared for everyone before the single roll is granted to the player that
		// SetThePlayer finds.
		for (int i = 0; i < NumberofPlayers; i++) {
			GameObject player = GameObject.Find("ViewPlayer" + (i+1));
			player.GetComponent<Player>().mSticksManager.Thrown = false;
			player.GetComponent<Player>().mSticksManager.RollsLeft = 0;
		}
		SetThePlayer();
		this.Player.GetComponent<Player>().mSticksManager.RollsLeft = 1;
		Transform statusset = GameObject.Find("ViewPlayer" + GlobalStaticManager.GameManager.CurrentPlayer).transform.Find("HeroStatus");
		foreach(Transform child in statusset) {
			child.GetComponent<HeroStatus>().ClickEffect();
			break;
		}
	}
	
	/// <summary>
	/// Counts active heroes of team whose state is not Complete.
	/// </summary>
	private int getUnitLeft(int team){
		if(GameObject.Find("Heroes") == null)
			return -1;
		int count = 0;
		foreach(Transform child in GameObject.Find("Heroes").transform) {
			if(child.gameObject.active) {
				if(child.GetComponent<HeroBehavior>().BelongsToPlayer == team && child.GetComponent<HeroBehavior>().State != HeroBehavior.state.Complete){
					count++;
				}
			}
		}
		return count;
	}
	
	public void EventMessage(string msg) {
		EventMessage(msg, 2.0f);
	}

	public void EventMessage(string msg, float time) {
		EventMessage(msg, time, new Color(0.0f, 0.0f, 0.0f, 1.0f));
	}
	
	public void EventMessage(string msg, float time, Color mColor) {
		GameObject shade = (GameObject) Instantiate(Resources.Load("Prefabs/ShadeEvent") as GameObject);
		shade.GetComponent<TxtEventBehavior>().ShowEvent(msg, time, mColor);
	}
}
