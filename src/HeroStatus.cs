/*
 * Status icon for one hero in a player's panel. Each Update greys out and disables clicks on icons
 * of the player who is not on turn, follows the hero into Complete, and, while the icon is Active
 * and the hero is idle, redraws the highlights on reachable nodes. A click, or ClickEffect, points
 * the hero camera at the hero. If the icon is in Normal, the click also selects it, resets its
 * siblings, moves the select circle to the hero and marks the nodes each stored roll can reach.
 */
using UnityEngine;

public class HeroStatus : MonoBehaviour {

    public GameObject mHero;

    public Sprite mNormalImage;
    public Sprite mActiveImage;
    /// <summary>
    /// Filled in Start from the normal and active images, in that order.
    /// </summary>
    private Sprite[] mSprites;

    public enum state {Normal, Active, Complete};
    public state State { get; set; }

    public GameObject Hero
    {
        get { return mHero; }
        set { mHero = value; }
    }
	// Use this for initialization
	void Start () {
        if (mHero == null)
        {
            Debug.Log("Set a hero to be attached!!");
        }
        mSprites = new Sprite[2];
        mSprites[0] = mNormalImage;
        mSprites[1] = mActiveImage;
        State = state.Normal;
	}
	
	// Update is called once per frame
	void Update () {
        // An icon whose hero has been destroyed removes itself; this happens before the freeze
        // check, so it happens even while the game is frozen.
        if (Hero == null) {
            Destroy(this.gameObject);
            return;
        }
        
        if (GlobalStaticManager.GameManager.Freeze)
        {
            return;
        }

        SpriteRenderer SelectCircle = transform.Find("Select").GetComponent<SpriteRenderer>();
        if (Hero.GetComponent<HeroBehavior>().State == HeroBehavior.state.Complete){
            State = state.Complete;
        }

        GameManager Game = GlobalStaticManager.GameManager;

        int HeroPlayer = Hero.GetComponent<HeroBehavior>().BelongsToPlayer;

        // Icons of the player who is not on turn lose Active, turn grey and stop taking clicks
        // until their turn comes.
        if ( Game.CurrentPlayer != HeroPlayer)
        {
            if (State == state.Active)
            {
                State = state.Normal;
            }
            ChangeColor(Color.grey);
            GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            ChangeColor(Color.white);
            GetComponent<BoxCollider>().enabled = true;
        }

        switch (State) { 
            case state.Active:
                if (SelectCircle.enabled == false)
                {
                    SelectCircle.enabled = true;
                }
                // Highlights are cleared and recomputed every frame while the hero is idle in the
                // Normal state.
                if (Hero.GetComponent<HeroBehavior>().State == HeroBehavior.state.Normal)
                {
                    DeactivateNode();
                    ActivateNode();
                }
                break;
            case state.Normal:
                if (SelectCircle.enabled == true)
                {
                    SelectCircle.enabled = false;
                }
                break;
            case state.Complete:
                if (SelectCircle.enabled == true)
                {
                    SelectCircle.enabled = false;
                }
                if (GetComponent<SpriteRenderer>().enabled == true){
                    GetComponent<SpriteRenderer>().enabled = false;
                }
                break;
        }
	}

    void ChangeColor(Color _Color)
    {
        GetComponent<SpriteRenderer>().color = _Color;
    }

    /// <summary>
    /// For each stored roll, walks that many nodes from the hero's current node and marks the
    /// landing node with isHeroCanCome and the roll value. The first step takes NextB on skill 200
    /// (or NextA if there is no NextB), takes NextB from a key node, and otherwise takes NextA.
    /// Later steps take NextB at a key node only once a shortcut node has been passed, and they
    /// stop early at a node with no NextA. For example, a roll of 3 from a plain node follows three
    /// NextA links. When two rolls land on the same node, the later roll's value is kept.
    /// </summary>
    void ActivateNode()
    {
        if (Hero.GetComponent<HeroBehavior>().State == HeroBehavior.state.Complete)
        {
            return;
        }
        if (Hero.GetComponent<HeroBehavior>().Player.GetComponent<Player>().mSticksManager != null)
        
        foreach (int Roll in Hero.GetComponent<HeroBehavior>().Player.GetComponent<Player>().mSticksManager.Rolls)
        {
            if (Hero.GetComponent<HeroBehavior>().State != HeroBehavior.state.Complete)
            {

                GameObject NextNode = Hero.GetComponent<HeroBehavior>().CurrentNode;
                bool AbleToTakeShortCut = false;
                if (NextNode.GetComponent<Node>().mCanTakeShortestPath)
                {
                    AbleToTakeShortCut = true;
                }
                if (NextNode.GetComponent<Node>().mNextA != null)
                {
                    if (GlobalStaticManager.HeroManager.ActivatedSkill == 200)
                    {
                        if (NextNode.GetComponent<Node>().mNextB != null)
                        {
                            NextNode = NextNode.GetComponent<Node>().mNextB;
                        }
                        else
                        {
                            NextNode = NextNode.GetComponent<Node>().mNextA;
                        }
                    }
                    else if (NextNode.GetComponent<Node>().isKey)
                        NextNode = NextNode.GetComponent<Node>().mNextB;
                    else
                        NextNode = NextNode.GetComponent<Node>().mNextA;
                }
                for (int i = 1; i < Roll; i++)
                {
                    if (NextNode.GetComponent<Node>().mCanTakeShortestPath)
                    {
                        AbleToTakeShortCut = true;
                    }
                    if (NextNode.GetComponent<Node>().mNextA == null)
                    {
                        break;
                    }
                    else if (GlobalStaticManager.HeroManager.ActivatedSkill == 200)
                    {
                        if (NextNode.GetComponent<Node>().mNextB != null)
                        {
                            NextNode = NextNode.GetComponent<Node>().mNextB;
                        }
                        else
                        {
                            NextNode = NextNode.GetComponent<Node>().mNextA;
                        }
                    }
                    else if (AbleToTakeShortCut && NextNode.GetComponent<Node>().isKey)
                    {
                        if (NextNode.GetComponent<Node>().mNextB != null)
                            NextNode = NextNode.GetComponent<Node>().mNextB;
                    }
                    else
                    {
                        if (NextNode.GetComponent<Node>().mNextA != null)
                            NextNode = NextNode.GetComponent<Node>().mNextA;
                    }
                }
                NextNode.GetComponent<Node>().isHeroCanCome = true;
                NextNode.GetComponent<Node>().rollCount = Roll;
            }
        }
    }

    /// <summary>
    /// Clears highlights by recursing from the node named KeyNode1 down both branches, resetting
    /// isHeroCanCome and rollCount. Nodes not reachable from KeyNode1 are left unchanged, and nodes
    /// shared by several paths are visited once per path.
    /// </summary>
    void DeactivateNode()
    {
        GameObject keyNode1 = GameObject.Find("KeyNode1");
        DeactivateNode(keyNode1.GetComponent<Node>().NextA);
        DeactivateNode(keyNode1.GetComponent<Node>().NextB);
    }
    void DeactivateNode(GameObject nextNode)
    {
        if (nextNode != null)
        {
            nextNode.GetComponent<Node>().isHeroCanCome = false;
            nextNode.GetComponent<Node>().rollCount = 0;
            DeactivateNode(nextNode.GetComponent<Node>().NextA);
            DeactivateNode(nextNode.GetComponent<Node>().NextB);
        }
    }

    /// <summary>
    /// Lets other code select this icon as if it had been clicked; a freeze still blocks it.
    /// </summary>
    public void ClickEffect() {
        OnMouseUp();
    }
    
    void OnMouseUp() {

        if (GlobalStaticManager.GameManager.Freeze)
        {
            return;
        }
        
        GameObject.Find("CameraHero").GetComponent<CameraHeroBehavior>().ZoomTarget = mHero;
        if (State == state.Normal)
        {

            GlobalStaticManager.HeroManager.Hero = Hero;
            // Resets every icon in the panel, this one included, before activating this one, so
            // only one icon stays Active; each sibling must carry a HeroStatus.
            foreach (Transform ptr in transform.parent)
            {
                ptr.GetComponent<HeroStatus>().State = state.Normal;
            }
            GameObject.Find("SelectCircle").transform.position = 
                Hero.GetComponent<HeroBehavior>().mCurrentNode.transform.position;
            this.audio.Play();
            State = state.Active;
            DeactivateNode();
            ActivateNode();
        }
    }

}
