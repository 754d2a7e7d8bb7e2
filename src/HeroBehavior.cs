/*
 * Drives one hero piece along a board graph of Node objects through a state machine run every
 * physics tick. Normal starts a move when a target node or a move count is set, and also nudges a
 * stacked hero toward a corner of its node. Moving steps toward NextNode, chosen by FindNextNode,
 * until the target is reached or the count runs out, then returns to Normal and may pass the turn.
 * Thrown sends the hero back to the map's start node. Complete removes its status icon and
 * destroys the hero. All of this reads shared flags from GlobalStaticManager and the owning
 * Player's sticks manager.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class HeroBehavior : MonoBehaviour {

    /// <summary>
    /// Player number of this hero; it is compared with GameManager.CurrentPlayer and appended to
    /// "ViewPlayer" to find this player's status panel.
    /// </summary>
    public int BelongsToPlayer = 1;
    public float mSpeed=1f;
    public GameObject mStartNode;
    public GameObject mPrevKeyNode;
    public GameObject mPrevNode;
    public GameObject mCurrentNode;
    public GameObject mNextNode;
    public GameObject mTargetNode;
    public GameObject mPlayer;
    /// <summary>
    /// Name of the child transform that holds this hero's Animator; it is looked up by name each
    /// time an animation flag is set.
    /// </summary>
    public string Champion;
    private GameObject mMap;
    private GameObject mHeroes;

    public Vector3 Angle;

    public GameObject StartNode {
        get { return mStartNode; }
        set { mStartNode = value; }
    }

    /// <summary>
    /// Falls back to CurrentNode when unset, so FindNextNode can read CanTakeShortestPath before
    /// any key node has been passed.
    /// </summary>
    public GameObject PrevKeyNode {
        get {
            if (mPrevKeyNode == null) {
                mPrevKeyNode = CurrentNode;
            }
            return mPrevKeyNode;
        }
        set { mPrevKeyNode = value; }
    }

    public GameObject PrevNode {
        get { return mPrevNode; }
        set { mPrevNode = value; }
    }

    public GameObject CurrentNode {
        get { return mCurrentNode; }
        set { mCurrentNode = value; }
    }

    public GameObject NextNode {
        get { return mNextNode; }
        set { mNextNode = value; }
    }

    /// <summary>
    /// Setting a target also records the current node as StartNode, so StartNode marks where the
    /// latest move began.
    /// </summary>
    public GameObject TargetNode {
        get { return mTargetNode; }
        set {
            StartNode = mCurrentNode;
            mTargetNode = value;
        }
    }

    public GameObject Player {
        get { return mPlayer; }
        set { mPlayer = value; }
    }

    /// <summary>
    /// Found by name and cached; a later get repeats the Find only while the cached reference is
    /// null.
    /// </summary>
    private GameObject Map {
        get {
            if (mMap == null) {
                mMap = GameObject.Find("Map");
            }
            return mMap;
        }
        set { mMap = value; }
    }

    private GameObject Heroes {
        get {
            if (mHeroes == null) {
                mHeroes = GameObject.Find("Heroes");
            }
            return mHeroes;
        }
        set { mHeroes = value; }
    }
    
    /// <summary>
    /// Set by Thrown; while it is true, the Moving state does not set GameManager.pause, and it is
    /// cleared when the move ends.
    /// </summary>
    public bool mBeingTrown;
    public bool mBeAbleToTakeShortCut;
    public ArrayList mStackedUnits;
    /// <summary>
    /// Corner slot used by the Normal state to offset this hero from its node; values 1 to 4 pick a
    /// corner, and the nudge runs only when the value is above zero.
    /// </summary>
    public int mLocationArea;
    /// <summary>
    /// Cleared to start the corner nudge, and set back to true once the hero snaps into place.
    /// </summary>
    public bool mLocationFixed = true;
    
    public bool BeAbleToTakeShortCut {
        get { return mBeAbleToTakeShortCut; }
        set { mBeAbleToTakeShortCut = value; }
    }

    public ArrayList StackedUnits {
        get {
            if (mStackedUnits == null) {
                mStackedUnits = new ArrayList();
            }
            return mStackedUnits;
        }
        set { mStackedUnits = value; }
    }

    public int LocationArea {
        get { return mLocationArea; }
        set { mLocationArea = value; }
    }

    public bool LocationFixed {
        get { return mLocationFixed; }
        set { mLocationFixed = value; }
    }

    public enum state {
        Normal, Thrown, Complete, Moving 
    };
    public state State;

    public int mMoveCount;
    /// <summary>
    /// Setting a count also turns on MovingByCount, so the hero walks that many nodes instead of
    /// heading for TargetNode; MoveToNextNode lowers the count by one for each node reached.
    /// </summary>
    public int MoveCount {
        get {
            return mMoveCount;
        }
        set {
            mMoveCount = value;
            MovingByCount = true;
        }
    }
    public bool MovingByCount{ get; set; }

    // Use this for initialization
    void Start () {
        // Replaces any list assigned before Start with a new empty one.
        StackedUnits = new ArrayList();
        Debug.Log(name);
        Map = GameObject.Find ("Map");
        Heroes = GameObject.Find("Heroes");
        // Seeds the last key node with the node the hero starts on.
        PrevKeyNode = mCurrentNode;
    }

    void FixedUpdate () {
        // While the game is frozen, nothing moves and no state is handled, including Thrown and
        // Complete.
        if (GlobalStaticManager.GameManager.Freeze)
        {
            return;
        }
        
        switch (State) {
        case state.Normal:
                // A move is due when a distinct target exists or a counted move has steps left;
                // while ActivatedSkill is 100 the Rolling animation plays instead of Jump.
                if ((TargetNode != null && CurrentNode != null && CurrentNode != TargetNode) ||
                    (MoveCount > 0 && MovingByCount)) {
                    if (GlobalStaticManager.HeroManager.ActivatedSkill == 100)
                        transform.Find(Champion).GetComponent<Animator>().SetBool("Rolling", true);
                    else
                    transform.Find (Champion).GetComponent<Animator> ().SetBool ("Jump", true);
                    State = state.Moving;
            }

            // Each tick moves a stacked hero 0.5 units toward its corner; within 2.5 units it
            // snaps onto the corner and sets LocationFixed, which stops the nudge. For example,
            // from the node centre with area 1 the corner is about 14.1 units away, so it snaps
            // after 24 steps. CurrentNode must be set here.
            if (StackedUnits.Count>0 && LocationArea >0 && LocationFixed == false) {
                Vector3 Target = CurrentNode.transform.position;

                switch (LocationArea) {
                case 1:
                    Target += new Vector3(-10.0f,0.0f,10.0f);
                    break;
                case 2:
                    Target += new Vector3(9.0f,0.0f,10.0f);
                    break;
                case 3:
                    Target += new Vector3(-10.0f,0.0f,-10.0f);
                    break;
                case 4:
                    Target += new Vector3(10.0f,0.0f,-10.0f);
                    break;
                }
                Vector3 Dist = transform.position - Target;
                if (Dist.magnitude < 2.5f)
                {
                    transform.position = Target;
                    LocationFixed = true;
                } else {
                    Vector3 v = Target - transform.position;
                    v.Normalize();
                    Vector3 TargetPosition = transform.position + v*0.5f;
                    transform.position = TargetPosition;
                }
            }

                break;
        case state.Thrown:
                Thrown();
                break;
        case state.Moving:


                // Uses the same condition as Normal; while it holds, NextNode is chosen only if it
                // is empty, the hero takes one step, and pause is held on unless the move came
                // from a throw.
                if ((TargetNode != null && CurrentNode != null && CurrentNode != TargetNode) ||
					(MoveCount > 0 && MovingByCount)) {
                    if (NextNode == null) {
                        NextNode = FindNextNode ();
                    }
                MoveToNextNode();
                    if (mBeingTrown == false) {
                        GlobalStaticManager.GameManager.pause = true;
                    }

                if (NextNode != null) {
                    // rotate to next node
                    Vector3 direction = NextNode.transform.position - CurrentNode.transform.position;
                    // The vector is negated, so LookRotation turns the forward axis away from the
                    // direction of travel; the turn eases in at 5 × deltaTime per tick.
                    direction = new Vector3 (-direction.x, -direction.y, -direction.z);
                    float angle = Vector3.Angle (transform.forward, direction);
                    Quaternion rot = Quaternion.LookRotation (direction);
                    if (Mathf.Abs (angle) > 0.01f) {
                        transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime*5);
                        // Reset Euler Angles Z
                        transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
                    }
                }
                    
                } else {
					// The move has ended, and the turn passes only if the sticks were thrown, no
					// rolls are stored or left, and the throw status is Waiting.
					if (Player.GetComponent<Player> ().mSticksManager.Thrown &&
						Player.GetComponent<Player> ().mSticksManager.Rolls.Count == 0 &&
						Player.GetComponent<Player> ().mSticksManager.RollsLeft == 0 &&
						Player.GetComponent<Player> ().mSticksManager.mThrowStatus == SticksManager.ThrowStatus.Waiting) {
						GlobalStaticManager.GameManager.ChangeTurn ();
					}
                    transform.Find(Champion).GetComponent<Animator>().SetBool("Jump", false);
                    if (Champion == "Boldstone" || Champion == "BoldstoneMinion") {
                        transform.Find(Champion).GetComponent<Animator>().SetBool("Rolling", false);
                    }
                    // Returns to Normal and releases pause; reaching the node named Exit moves the
                    // hero to Complete instead, and a Boldstone hero ends skill 100 by setting
                    // ActivatedSkill to -1.
                    State = state.Normal;
            GlobalStaticManager.GameManager.pause = false;

            mBeingTrown = false;
                    if (CurrentNode.name == "Exit") {
                        State = state.Complete;
                    }
                    if (GlobalStaticManager.HeroManager.ActivatedSkill == 100) {
                        if (Champion == "Boldstone" || Champion == "BoldstoneMinion") {
                            GlobalStaticManager.HeroManager.ActivatedSkill = -1;
                        }
                    }

                }
                break;
        case state.Complete:

                // Removes this hero's icon from its player's panel; if that player still has
                // rolls, the first other icon in the loop is selected through ClickEffect. Then
                // pause is released, the turn may change, and the hero is destroyed.
                Transform PlayerView = GameObject.Find("ViewPlayer" + BelongsToPlayer).transform.Find("HeroStatus");
                bool selectedOther = false;
                foreach (Transform StatusView in PlayerView)
                {
                    Debug.Log(StatusView);
                    if (StatusView.GetComponent<HeroStatus>().mHero == this.gameObject)
                    {
                        Destroy(StatusView.gameObject);
                    }
                    else
                        if (!selectedOther && (Player.GetComponent<Player>().mSticksManager.RollsLeft > 0 || Player.GetComponent<Player>().mSticksManager.Rolls.Count > 0))
                        {
                            StatusView.GetComponent<HeroStatus>().ClickEffect();
                            selectedOther = true;
                        }                  
                }

                Debug.Log(Player.GetComponent<Player>().mSticksManager.RollsLeft);
                GlobalStaticManager.GameManager.pause = false;
                this.iniChangeTurn();
                Destroy(this.gameObject);
                break;
        }
		Angle = transform.eulerAngles;
	}

	/// <summary>
	/// Changes the turn only when CanChangeTurn holds.
	/// </summary>
	void iniChangeTurn() {
		if (this.CanChangeTurn() == true) { 
			GlobalStaticManager.GameManager.ChangeTurn ();
		}
	}

	/// <summary>
	/// Uses the same conditions as the end-of-move check in FixedUpdate, plus pause being false;
	/// the result and the pause flag are also logged.
	/// </summary>
	bool CanChangeTurn() {
		bool can = 	this.Player.GetComponent<Player> ().mSticksManager.Thrown == true &&  
			this.Player.GetComponent<Player> ().mSticksManager.Rolls.Count == 0 &&
			this.Player.GetComponent<Player> ().mSticksManager.RollsLeft == 0 && 
			GlobalStaticManager.GameManager.pause == false && 
			this.Player.GetComponent<Player> ().mSticksManager.mThrowStatus == SticksManager.ThrowStatus.Waiting; 
		Debug.Log ("can");
		Debug.Log (can);
		Debug.Log (GlobalStaticManager.GameManager.pause);
		return can;
	}

    /// <summary>
    /// Searches only this hero's own player panel for an icon that is not complete, whose hero has
    /// this hero's name and belongs to the current player, and clicks it; at most one icon is
    /// clicked.
    /// </summary>
    void OnMouseUp()
    {
        if (GlobalStaticManager.GameManager.Freeze)
        {
            return;
        }
        
        Debug.Log("mouse click");
        Transform PlayerView = GameObject.Find("ViewPlayer" + BelongsToPlayer).transform.Find("HeroStatus");

        foreach (Transform StatusView in PlayerView)
        {
            if (StatusView.GetComponent<HeroStatus>().State != HeroStatus.state.Complete)
            {
                HeroStatus ptr = StatusView.GetComponent<HeroStatus>();
                if (ptr.mHero.name == name && ptr.mHero.GetComponent<HeroBehavior>().BelongsToPlayer == GlobalStaticManager.GameManager.CurrentPlayer)
                {
                    ptr.ClickEffect();
                    Debug.Log("ptr.ClickEffect is executed");
                    break;
                }
            }                
        }
    }

    /// <summary>
    /// Sends the hero back to the map's start node: the target and the next node both become that
    /// node, the shortcut flag is dropped, and the Normal state starts the move on the next tick.
    /// When the hero is already on the start node nothing changes, and State stays Thrown.
    /// </summary>
    public void Thrown() {
        if (CurrentNode != GameObject.Find("Map").GetComponent<MapManager>().StartNode)
        {
            Debug.Log("Thrown");
            TargetNode = Map.GetComponent<MapManager>().StartNode;
		NextNode = Map.GetComponent<MapManager>().StartNode;
		BeAbleToTakeShortCut = false;
		mBeingTrown = true;
		State = state.Normal;
		}
	}

	/// <summary>
	/// Chooses the next successor in priority order. A node with one successor gives NextA, with a
	/// node named ExitButton replaced by the object named Exit. Skill 200 forces NextB. A shortcut
	/// allowed by the current node, the stored flag or the previous node also takes NextB.
	/// Otherwise the goal distances of the two branches decide.
	/// </summary>
	public GameObject FindNextNode() {
		GameObject A = CurrentNode.GetComponent<Node>().NextA;
		GameObject B = CurrentNode.GetComponent<Node>().NextB;

        if (B == null) {
            if (A.name == "ExitButton") {
                return GameObject.Find("Exit");
            } else {
                return A;
            }
        }

        if (GlobalStaticManager.HeroManager.ActivatedSkill == 200){
            BeAbleToTakeShortCut = false;
            return B;
        }

        if (CurrentNode.GetComponent<Node>().mCanTakeShortestPath) {
            BeAbleToTakeShortCut = true;
        }

        if ( BeAbleToTakeShortCut && B!=null) {
            BeAbleToTakeShortCut = false;
            return B;
        }
        // PrevNode must be set, since it is read at every fork that has not already returned a
        // branch.
        if ( mPrevNode.GetComponent<Node>().CanTakeShortestPath && B!=null) {
            BeAbleToTakeShortCut = false;
            return B;
        }

        // BeAbleToTakeShortCut is false by this point, so PrevKeyNode decides. With a shortcut,
        // the nearer branch wins; without one, the farther branch wins. Ties pick B in both cases.
        // For example, with S=3 and S1=5 the shortcut picks A, and otherwise the choice is B.
        int S = FindShortestPath (A);
        int S1 = FindShortestPath (B);
        GameObject ret;

        if (BeAbleToTakeShortCut || PrevKeyNode.GetComponent<Node>().CanTakeShortestPath) {

            if (S < S1) {
                ret = A;
            } else {
                ret = B;
            }
        } else {
            if (S > S1) {
                ret = A;
            } else {
                ret = B;
            }

        }

        // Choosing the ExitButton branch redirects both the step and the target to the Exit
        // object, so arriving there ends the move.
        if (ret.name == "ExitButton")
        {
            GameObject exit = GameObject.Find("Exit");
            ret = exit;
            TargetNode = exit;
        }

		return ret;
	}

	/// <summary>
	/// Counts the nodes to the nearest goal by recursing over NextA and NextB: a goal counts 1,
	/// each step adds 1, and at a fork the smaller total wins. Every chain from the node must reach
	/// an isGoal node, because NextA is read without a null check. For example, a node followed by
	/// a goal gives 2, and a fork whose branches give 2 and 4 gives 3.
	/// </summary>
	public int FindShortestPath(GameObject node) {
		if (node.GetComponent<Node> ().isGoal) {
			return 1;
		}
		GameObject A = node.GetComponent<Node> ().NextA;
		GameObject B = node.GetComponent<Node> ().NextB;
		int S = FindShortestPath (A ) + 1;
		if (B == null) {
			return S;
		}
		int S1 = FindShortestPath (node.GetComponent<Node> ().NextB) + 1;
		if (S > S1) {
			return S1;
		} else {
			return S;
		}
	}

	/// <summary>
	/// Moves mSpeed units toward NextNode per call. Within 1.5 units it snaps onto the node, shifts
	/// CurrentNode into PrevNode (recording PrevKeyNode when leaving a key node), and counts down a
	/// counted move.
	/// </summary>
	public void MoveToNextNode() {
		Vector3 Dist = NextNode.transform.position - transform.position;

		if (Dist.magnitude < 1.5f) {
			transform.position = NextNode.transform.position;
			PrevNode = CurrentNode;
			if (PrevNode.GetComponent<Node> ().isKey) {
				PrevKeyNode = PrevNode;
			}
			CurrentNode = NextNode;
			if (MovingByCount && MoveCount > 0)
				MoveCount--;
            // While skill 100 is active, passing through a node also triggers HeroInteracted with
            // every other unfinished hero of a different player standing on that node.
            if (GlobalStaticManager.HeroManager.ActivatedSkill == 100)
            {
                if (null != Heroes)
                {
                    foreach (Transform Hero in Heroes.transform)
                    {
                        if (Hero.GetComponent<HeroBehavior>().State != state.Complete && Hero != transform &&
                        Hero.GetComponent<HeroBehavior>().CurrentNode == CurrentNode)
                        {
                            Debug.Log(this);
                            Debug.Log(BelongsToPlayer);
                            Debug.Log(Hero);
                            Debug.Log(Hero.GetComponent<HeroBehavior>().BelongsToPlayer);
                            if (BelongsToPlayer != Hero.GetComponent<HeroBehavior>().BelongsToPlayer)
                            {
                                Debug.Log("BOLLLLDD");
                                GlobalStaticManager.HeroManager.HeroInteracted(this.gameObject, Hero.gameObject);
                            }
                            else
                            {
                                Debug.Log("not BOLLLLDD");
                            }
                        }
                    }
                }
            }
            // On arrival, a counted move becomes a plain target at the current node, and landing
            // on a key node allows the shortcut. On a non-goal node, every other unfinished hero
            // targeting this node, of any player, interacts with this one. Clearing NextNode lets
            // FixedUpdate see that the move is over.
            if (CurrentNode == TargetNode || (MovingByCount && MoveCount == 0)) {
				if (MovingByCount) {
					TargetNode = CurrentNode;
					MovingByCount = false;
				}
				if (CurrentNode.GetComponent<Node> ().isKey) {
					BeAbleToTakeShortCut = true;
				}
				if (Heroes != null) {
					if(CurrentNode.GetComponent<Node>().isGoal == false) {
			            foreach (Transform Hero in Heroes.transform) {
			                if (Hero.GetComponent<HeroBehavior>().State != state.Complete && Hero != transform &&
			                    Hero.GetComponent<HeroBehavior>().TargetNode == CurrentNode) {
			                    GlobalStaticManager.HeroManager.HeroInteracted(this.gameObject, Hero.gameObject);
			                }
			            }
					}
		        } 
				NextNode = null;
			} else {
				// When the hero is not there yet, the following node is chosen right away, so the
				// next tick keeps moving without a pause.
				NextNode = FindNextNode();
			}
		}
		else {
			// Each call covers exactly mSpeed units (1 by default); for example, a gap of 3.2
			// becomes 2.2, then 1.2, and the hero snaps on the third call.
			Dist.Normalize();
			Vector3 TargetPosition = transform.position + Dist*mSpeed;
			transform.position = TargetPosition;
		}
	}
}
