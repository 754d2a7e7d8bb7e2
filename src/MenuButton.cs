/*
 * A menu button that sets the menu sprite at start and loads CutinScene when clicked, unless the
 * game is frozen.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {

	private	bool mPressedDown;
	// Use this for initialization
	void Start () {
		SpriteRenderer buttonSprite = GetComponent<SpriteRenderer>();
		if(null != buttonSprite)
		{
			Sprite menuSprite = Resources.Load ("Textures/Menu/menu", typeof(Sprite)) as Sprite;
			buttonSprite.sprite = menuSprite;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Escape loads the same scene without checking Freeze.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("CutinScene");
		}		

	}
	
	void OnMouseUp()
	{			
		if(GlobalStaticManager.GameManager.Freeze) return;

		mPressedDown = false;
		Application.LoadLevel("CutinScene");
	}
	
	void OnMouseDown()
	{
		mPressedDown = true;
	}
}
