/*
 * Places the effect on the first hero whose name has, as its fifth character, the first digit of
 * the current player's number, and each physics tick moves it toward the selected hero.
 */
using UnityEngine;

public class SylpheelSkillBehavior : MonoBehaviour {
    void Start()
    {
        GameObject Heroes = GameObject.Find("Heroes");
        foreach (Transform Hero in Heroes.transform)
        {
            if (Hero.gameObject.name[4] == GlobalStaticManager.GameManager.CurrentPlayer.ToString()[0])
            {
                transform.position = Hero.position;
                break;
            }
        }
    }
    public void Kill() {
        Destroy(this.gameObject);
    }

	void Update () {
	
	}

    void FixedUpdate()
    {
        if (GlobalStaticManager.HeroManager.Hero != null)
        {
            // Covers 5% of the remaining gap per tick, so a 10-unit gap shrinks to 9.5, then to
            // 9.025.
            transform.position += (GlobalStaticManager.HeroManager.Hero.transform.position - transform.position) * 0.05f;
        }
    }


}
