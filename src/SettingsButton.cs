/*
 * Shows the settings button as clicked while the in-game menu is open and unclicked otherwise, and
 * toggles the menu on release. Update sets the sprite from InGameSettingsManager.activeOn every
 * frame, so sprites set by the mouse handlers last only until the next frame.
 */
using UnityEngine;

public class SettingsButton : MonoBehaviour {
	

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(GlobalStaticManager.InGameSettingsManager.activeOn)
		{
			SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
			if(null != mSpriteRender)
			{
				Sprite settingsButtonActivate = Resources.Load("Textures/Map/Settings_SettingsGame_Clicked", typeof(Sprite)) as Sprite;
				mSpriteRender.sprite = settingsButtonActivate;
			}		
		}
		else 
		{
			SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
			if(null != mSpriteRender)
			{
				Sprite settingsButtonInactivate = Resources.Load("Textures/Map/Settings_SettingsGame_Unclicked", typeof(Sprite)) as Sprite;
				mSpriteRender.sprite = settingsButtonInactivate;
			}	
			
		}
	}	
	
	void OnMouseUp(){

					// Toggles the menu; the unclicked sprite set after this is replaced next frame
					// if the menu is now open.
					GlobalStaticManager.InGameSettingsManager.updateActive();
					//has to go back to inactive after click. . 

					SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
					if(null != mSpriteRender)
					{
						Sprite settingsButtonInactivate = Resources.Load("Textures/Map/Settings_SettingsGame_Unclicked", typeof(Sprite)) as Sprite;
						mSpriteRender.sprite = settingsButtonInactivate;
					}	

	}
	
	void OnMouseDown()
	{
			

					// Gives immediate pressed feedback before the release toggles the menu.
					SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
					if(null != mSpriteRender)
					{
						Sprite settingsButtonActivate = Resources.Load("Textures/Map/Settings_SettingsGame_Clicked", typeof(Sprite)) as Sprite;
						mSpriteRender.sprite = settingsButtonActivate;
					}

				
	}
}
