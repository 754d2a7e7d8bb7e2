/*
 * Plain class, not a component, that keeps the same node-tracking fields as HeroBehavior but uses
 * a simpler branch choice: a node with one successor gives NextA, and at every fork goal distances
 * decide. PrevKeyNode has no fallback here, so it must be assigned before FindNextNode reaches a
 * fork. It shares HeroBehavior's TargetNode and MoveCount side effects.
 */
using UnityEngine;
using AssemblyCSharp;

public class tmpHeroBehavior {

    public int BelongsToPlayer = 1;
    public float mSpeed=1f;
    public GameObject mStartNode;
    public GameObject mPrevKeyNode;
    public GameObject mPrevNode;
    public GameObject mCurrentNode;
    public GameObject mNextNode;
    public GameObject mTargetNode;

    public GameObject StartNode {
        get { return mStartNode; }
        set { mStartNode = value; }
    }

    public GameObject PrevKeyNode {
        get { return mPrevKeyNode; }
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
    /// Setting a target also records the current node as StartNode.
    /// </summary>
    public GameObject TargetNode {
        get { return mTargetNode; }
        set {
            StartNode = mCurrentNode;
            mTargetNode = value;
        }
    }
    private GameObject Map
    {get;set;}
    private GameObject Heros
    { get; set; }

	public bool mBeAbleToTakeShortCut;

	public bool BeAbleToTakeShortCut {
		get { return mBeAbleToTakeShortCut; }
		set { mBeAbleToTakeShortCut = value; }
	}

    public enum state {
        Normal, Thrown, Complete 
    };
    public state State{get;set;}

    public int mMoveCount;

    public int MoveCount {
        get { return mMoveCount; }
        set {
            mMoveCount = value;
            MovingByCount = true;
        }
    }
    public bool MovingByCount{ get; set; }

    // Use this for initialization
    void Start () {
        Map = GameObject.Find ("Map");
        Heros = GameObject.Find("Heros");
        PrevKeyNode = mCurrentNode;
    }

	/// <summary>
	/// At any fork, a shortcut, from the flag or from PrevKeyNode, makes the nearer branch win and
	/// uses up the flag; otherwise the farther branch wins. Ties pick B. A single successor clears
	/// the flag. For example, with S=2 and S1=4 a shortcut picks A, and otherwise the choice is B.
	/// </summary>
	public GameObject FindNextNode() {
		GameObject A = CurrentNode.GetComponent<Node>().NextA;
		GameObject B = CurrentNode.GetComponent<Node>().NextB;

		if (B == null ) {
			BeAbleToTakeShortCut = false;
			return A;
		}
		int S = FindShortestPath (A);
		int S1 = FindShortestPath (B);
		GameObject ret;

		if (BeAbleToTakeShortCut || PrevKeyNode.GetComponent<Node>().CanTakeShortestPath) {

			if (S < S1) {
				ret = A;
			} else {
				ret = B;
			}
			BeAbleToTakeShortCut = false;
		} else {
			if (S > S1) {
				ret = A;
			} else {
				ret = B;
			}
			
		}
		return ret;
	}

	/// <summary>
	/// Uses the same recursive count as HeroBehavior: a goal is 1, each step adds 1, and at a fork
	/// the smaller branch wins. Every chain must reach a goal.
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
}
