/*
 * Applies movement and landing rules to hero objects. Movement calls set target nodes or move
 * counts on a HeroBehavior, and HeroInteracted decides what happens when two heroes share a node.
 * Heroes of the same player are linked into a stack that moves together; an opposing hero is
 * thrown and its stack links are removed.
 */
using UnityEngine;
using System.Collections;

public class HeroManager : MonoBehaviour {
	
	public GameObject Hero {get; set;}
	public GameObject CameraHero { get; set; }

	
	public int MoveCount { get; set; }
	public int ActivatedSkill = -1;
	void Awake(){
		if(Hero == null)
			Hero = GameObject.Find("Hero");
		CameraHero = GameObject.Find("CameraHero");
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void MoveHero(GameObject targetNode) {
		MoveHero(Hero, targetNode);
	}
	
	/// <summary>
	/// Runs only when the Hero field resolves, then gives targetHero and every unit stacked with it
	/// the same target node so the stack travels together.
	/// </summary>
	public void MoveHero(GameObject targetHero, GameObject targetNode){
		if(Hero == null)
			Hero = GameObject.Find("Hero");
		if(Hero != null)
		{
		targetHero.GetComponent<HeroBehavior>().TargetNode = targetNode;
		ArrayList stackedUnits = targetHero.GetComponent<HeroBehavior>().StackedUnits;

			Debug.Log (stackedUnits);
			foreach (GameObject child in stackedUnits){
			child.GetComponent<HeroBehavior>().TargetNode = targetNode;

			}
		}
		else
			Debug.Log("No hero object to move.");
	}
	
	public void MoveHero(int number){
		if(Hero == null)
			Hero = GameObject.Find("Hero");
		if(Hero != null)
			Hero.GetComponent<HeroBehavior>().MoveCount = number;
		else
			Debug.Log("No hero object to move.");
		
	}


	public void HeroInteracted(GameObject heroA, GameObject heroB){
		Debug.Log(heroA.GetComponent<HeroBehavior>());
		Debug.Log(GameObject.Find("Map").GetComponent<MapManager>());
		// Landing on the map's start node triggers no interaction.
		if(heroA.GetComponent<HeroBehavior>().CurrentNode == GameObject.Find("Map").GetComponent<MapManager>().StartNode)
			return;
		if(heroA.GetComponent<HeroBehavior>().BelongsToPlayer == heroB.GetComponent<HeroBehavior>().BelongsToPlayer)
		{
			InteractStack(heroA, heroB);
		}
		else
		{
			InteractThrown(heroA, heroB);
		}
		Debug.Log("Heros landed on the same node.");
	}
	
	private void InteractThrown(GameObject heroA, GameObject heroB) {
		heroB.GetComponent<HeroBehavior>().State = HeroBehavior.state.Thrown;

		// The extra roll and knockout sound happen only while GameManager.gaveExtra is false;
		// setting it to true blocks further extra rolls for as long as it stays set.
		if (!GlobalStaticManager.GameManager.gaveExtra) {
			GameObject.Find("ViewPlayer" + heroA.GetComponent<HeroBehavior>().BelongsToPlayer).transform.Find("SticksManager").GetComponent<SticksManager>().AddExtraRoll();
			GlobalStaticManager.GameManager.gaveExtra = true;

			GameObject.Find("SEKnockout").audio.Play();
		}
		// heroB is removed from each partner's list before its own list is cleared, because this
		// loop walks that list.
		foreach (GameObject child in heroB.GetComponent<HeroBehavior>().StackedUnits)
			child.GetComponent<HeroBehavior>().StackedUnits.Remove(heroB);
		heroB.GetComponent<HeroBehavior>().StackedUnits.Clear();
	}
	
	private void InteractStack(GameObject heroA, GameObject heroB) {
		bool isAlreadyStacked = false;
		foreach(GameObject child in heroA.GetComponent<HeroBehavior>().StackedUnits) {
			if(child == heroB)
				isAlreadyStacked = true;
		}
		
		// Links are added in both directions and only once, so each hero lists the other a single
		// time.
		if(!isAlreadyStacked){ 
			heroA.GetComponent<HeroBehavior>().StackedUnits.Add(heroB);
			heroB.GetComponent<HeroBehavior>().StackedUnits.Add(heroA);
		}
		
		// Spreads stacked heroes over slots: heroA takes 1 and its partners take 2, 3 and so on.
		// Clearing LocationFixed lets each hero move to its slot.
		int myLocNum = 1;
		heroA.GetComponent<HeroBehavior>().LocationArea = myLocNum;
		foreach(GameObject child in heroA.GetComponent<HeroBehavior>().StackedUnits) {
			myLocNum++;
			child.GetComponent<HeroBehavior>().LocationArea = myLocNum;
			child.GetComponent<HeroBehavior>().LocationFixed = false;
		}
		heroA.GetComponent<HeroBehavior>().LocationFixed = false;
	}
	
	
	void Update () {
	
	}
}
