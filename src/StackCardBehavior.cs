/*
 * Card components. ChooseCard turns off the "Selected" child of every sibling and turns on its
 * own. ChooseCardSelected keeps its object at the parent's x and y with z 0. StackCardBehavior
 * shows the card sprite for a roll.
 */
using UnityEngine;

public class ChooseCard : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}

	
	
	void OnClick ()
	{
		foreach (Transform t in this.transform.parent.transform) {		
			Transform selected = t.transform.Find("Selected");
			if(selected!=null)
				selected.gameObject.SetActive(false);
		}
		Transform selectedNow = transform.Find("Selected");
		if(selectedNow!=null)
			selectedNow.gameObject.SetActive(true);
	}
}

public class ChooseCardSelected : MonoBehaviour
{
	void Update ()
	{
		this.transform.position = new Vector3(transform.parent.position.x,transform.parent.position.y,0);
	}
}

public class StackCardBehavior : MonoBehaviour
{
	public int CurrentSprite;

	public void changeCardSprite(int roll)
	{
		// The roll picks the texture, for example 3 loads Textures/Cards/Card3.
		GetComponent<SpriteRenderer>().sprite = Resources.Load("Textures/Cards/Card" + roll, typeof(Sprite)) as Sprite;
		// The roll value is kept so SticksManager.DestroyCard can find this card again.
		CurrentSprite = roll;
	}

	public void Kill()
	{
		Destroy(this.gameObject);
	}
}
