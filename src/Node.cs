/*
 * A board cell in the path graph. NextA and NextB lead to the following nodes, and their counts
 * tell MapManager how many in-between nodes to generate. Each frame the node shows its active or
 * normal sprite according to isHeroCanCome and adds itself to or removes itself from the hero
 * camera's targets. Clicking a reachable node moves the current hero there, or to "Exit" for the
 * ExitButton. It then uses up the roll stored in rollCount, may grant an extra skill, moves the
 * selection circle, and clears its reachable state.
 */
using UnityEngine;

public class Node : MonoBehaviour
{
	public	GameObject	mNextA;
	public	int			mNextANodeCount;
	public	GameObject	mNextB;
	public	int			mNextBNodeCount;
	public	bool		mCanTakeShortestPath;
	public	bool		isStart;
	public	bool		isGoal;	
	public	bool		isKey;
	public	bool		isHeroCanCome;
	public Sprite		mImageAcive;
	public Sprite		mImageNormal;
	public int 			rollCount;
	public	bool		ExtraSkill;

	public GameObject NextA
	{
		// UnityEngine.Object overloads ==, so a destroyed object compares equal to null here and
		// the getter returns a real null.
		get { return mNextA != null ? mNextA : null; }
		set { mNextA = value; }
	}
	
	public int NextANodeCount
	{
		get { return mNextANodeCount; }
		set { mNextANodeCount = value; }
	}
	
	public GameObject NextB
	{
		get { return mNextB != null ? mNextB : null; }
		set { mNextB = value; }
	}
	
	public int NextBNodeCount
	{
		get { return mNextBNodeCount; }
		set { mNextBNodeCount = value; }
	}

	public bool CanTakeShortestPath
	{
		get { return mCanTakeShortestPath; }
		set { mCanTakeShortestPath = value; }
	}
	
	void Start()
	{			
	}
	
	void Update()
	{
		if(isHeroCanCome){
			GetComponent<SpriteRenderer>().sprite = mImageAcive;
			GameObject.Find ("CameraHero").GetComponent<CameraHeroBehavior>().addTarget(this.gameObject);
		}
		else{
			GetComponent<SpriteRenderer>().sprite = mImageNormal;
			GameObject.Find ("CameraHero").GetComponent<CameraHeroBehavior>().removeTarget(this.gameObject);
		}
	}

	void OnMouseUp()
	{
		
		// While paused, clicks are ignored.
		if (GlobalStaticManager.GameManager.pause) return;

		// A click only counts while the node is marked reachable and the current hero is not
		// already moving.
		if (isHeroCanCome == true && GlobalStaticManager.HeroManager.Hero.GetComponent<HeroBehavior> ().State != HeroBehavior.state.Moving)
		{

			/*==================== 안에 사람 있는지 체크 ==========================*/

			GameObject heroes = GameObject.Find ("Heroes");
			if(heroes!=null){
				foreach (Transform t in heroes.transform) {		
					HeroBehavior hero = t.GetComponent<HeroBehavior>();

					if(hero.State!=HeroBehavior.state.Complete && t!=transform && hero.CurrentNode==this 
					   && hero.BelongsToPlayer != GlobalStaticManager.HeroManager.Hero.GetComponent<HeroBehavior>().BelongsToPlayer){
						break;
					}
				}
			
			}
			/*===================================================================*/
			if(name != "ExitButton"){
			GlobalStaticManager.HeroManager.MoveHero(this.gameObject);
				if(ExtraSkill){
				// The skill goes to the object named "Player" plus the current player number, for
				// example "Player2".
				GameObject.Find("Player"+GlobalStaticManager.GameManager.CurrentPlayer).GetComponent<PlayerProperties>().addSkill(1);
				Instantiate(Resources.Load("Prefabs/GUItxtExtraSkill") as GameObject);
				
				}
			}
			else
				GlobalStaticManager.HeroManager.MoveHero(GameObject.Find ("Exit"));
				
			// rollCount is the roll that made this node reachable. That roll is removed from
			// Rolls, and the card showing it is destroyed.
			GlobalStaticManager.GameManager.Player.GetComponent<Player>().mSticksManager.Rolls.Remove (this.rollCount);
			GlobalStaticManager.GameManager.Player.GetComponent<Player>().mSticksManager.DestroyCard (this.rollCount);
			GlobalStaticManager.GameManager.gaveExtra = false;
			
			GameObject.Find ("SelectCircle").transform.position = this.transform.position;
				
			GlobalStaticManager.HeroManager.Hero.audio.Play();
			// Resetting both fields makes the node unclickable until it is marked reachable again.
			rollCount = 0;
			isHeroCanCome = false;
		}
	}
	
	
}
