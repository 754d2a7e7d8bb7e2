/*
 * Mirrors the volume-up button for lowering the volume: clicks call
 * InGameSettingsManager.pressedDownVolume, and the sprite shows inactive while the volume is 0.
 * Update sets the inactive sprite every frame at 0 and restores the active sprite once after the
 * volume rises, using the active flag to avoid repeat loads.
 */
using UnityEngine;

public class LowerVolume : MonoBehaviour {

	private bool active = true;

	


	// Use this for initialization
	void Start () {
		active = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(GlobalStaticManager.InGameSettingsManager.volume == 0)
		{
			SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
			if(null != mSpriteRender)
			{
				Sprite inactiveSprite = Resources.Load("Textures/Map/newNode_Inactivate", typeof(Sprite)) as Sprite;
				mSpriteRender.sprite = inactiveSprite;
			}
			
			
			active = false;
		}	
		else if(active == false)
		{
			SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
			if(null != mSpriteRender)
			{
				Sprite activeSprite = Resources.Load("Textures/Map/newNode_Activate copy", typeof(Sprite)) as Sprite;
				mSpriteRender.sprite = activeSprite;
			}
			
			active = true;
		}
	}	

	void OnMouseUp(){

		GlobalStaticManager.InGameSettingsManager.pressedDownVolume();


		// At 1, a click lowers the volume to 0, this check fails, and the next Update shows the
		// inactive sprite.
		if(GlobalStaticManager.InGameSettingsManager.volume != 0)
		{
			SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
			if(null != mSpriteRender)
			{
				Sprite activeSprite = Resources.Load("Textures/Map/newNode_Activate copy", typeof(Sprite)) as Sprite;
				mSpriteRender.sprite = activeSprite;
			}
		}
	}

	void OnMouseDown()
	{
		// The pressed look appears only while the volume can still drop.
		if(GlobalStaticManager.InGameSettingsManager.volume != 0)
		{
			SpriteRenderer mSpriteRender = GetComponent<SpriteRenderer>();
			if(null != mSpriteRender)
			{
				Sprite inactiveSprite = Resources.Load("Textures/Map/newNode_Inactivate", typeof(Sprite)) as Sprite;
				mSpriteRender.sprite = inactiveSprite;
			}
		}
		
		
		
	}
}
