/*
 * Swaps this object's sprite to the clicked quit image on mouse press and back to the unclicked
 * image on release. Both swaps happen only while the in-game volume is not 0, and the sprite is
 * loaded from Resources on each event.
 */
using UnityEngine;

public class QuitGameButton : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}	
	
	void OnMouseUp(){
		
		
		if(GlobalStaticManager.InGameSettingsManager.volume != 0)
		{
			SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
			if(null != mSpriteRender)
			{
				Sprite quitButtonUnclicked = Resources.Load("Textures/Map/Settings_QuitGame_Unclicked", typeof(Sprite)) as Sprite;
				mSpriteRender.sprite = quitButtonUnclicked;
			}
		}
	}
	
	void OnMouseDown()
	{
		if(GlobalStaticManager.InGameSettingsManager.volume != 0)
		{
			SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
			if(null != mSpriteRender)
			{
				Sprite quitButtonClicked = Resources.Load("Textures/Map/Settings_QuitGame_Clicked", typeof(Sprite)) as Sprite;
				mSpriteRender.sprite = quitButtonClicked;

			}
		}
		
		
		
	}
}
