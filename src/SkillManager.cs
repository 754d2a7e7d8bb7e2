/*
 * Registers three skills keyed 100, 200 and 300. CastSkill accepts only those keys, records the
 * key here and on HeroManager, plays the matching character's animation, and shows a shade overlay
 * and the hero's skill camera. FinishSkill sets both records back to -1.
 */
using UnityEngine;
using System.Collections;


public class SkillManager : MonoBehaviour {
	
	public struct Skill
	{
		private string name;
		public Skill(string _name){
			name = _name;
		}
	};

	protected Hashtable Skills;
	/// <summary>
	/// -1 means no skill is active.
	/// </summary>
	public int ActivatedSkill = -1;

	/// <summary>
	/// Awake fills the table before any Start runs, so CastSkill can be called from other
	/// components' Start.
	/// </summary>
	void Awake(){
		Debug.Log ("S Manager Started");
		Skills = new Hashtable();
		Skills.Add(100,new Skill("Rolling Stones"));
		Skills.Add(200,new Skill("Wind Step"));
		Skills.Add(300,new Skill("Rocker Launcher"));

	}

	void Start () {
	
	}

	void Update () {
	
	}

	public void ShowActivatedSkill(int SkillNum){

		Instantiate(Resources.Load("Prefabs/shadeSkillActivated") as GameObject);
		// The hero is looked up by player number followed by "1", for example "Hero21" for player
		// 2.
		GameObject myhero = GameObject.Find ("Hero"+GlobalStaticManager.GameManager.CurrentPlayer+"1");
		if (myhero != null) {
			Transform skillCam = myhero.transform.Find ("SkillCamera");
			if (skillCam != null) {
				skillCam.GetComponent<SkillCameraBehavior>().EnableSkillCamera();
			}
		}

	}


	public bool CastSkill(int SkillNum){
		if(!Skills.ContainsKey(SkillNum))
			return false;
		ActivatedSkill = SkillNum;
		GlobalStaticManager.HeroManager.ActivatedSkill = SkillNum;
		// Only 200 spawns an extra prefab, and only 100 and 200 trigger an animation. 300 is
		// recorded and shown but does nothing else here.
		if (SkillNum == 200) {		
			Instantiate(Resources.Load("Prefabs/SylpheelSkill") as GameObject);
			if(GameObject.Find ("Sylpheel")!=null)
				GameObject.Find ("Sylpheel").GetComponent<Animator>().SetTrigger("Skill");
		}
		if (SkillNum == 100) {

			if(GameObject.Find ("Boldstone")!=null)
				GameObject.Find ("Boldstone").GetComponent<Animator>().SetTrigger("Skill");
		}
		ShowActivatedSkill (SkillNum);
		return true;
	}

	public void FinishSkill(){
		Debug.Log ("3");
		GlobalStaticManager.HeroManager.ActivatedSkill = -1;
		ActivatedSkill = -1;

	}
}
