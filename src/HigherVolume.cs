/*
 * Drives the volume-up button's sprite and forwards clicks to
 * InGameSettingsManager.pressedUpVolume. At volume 10, Update shows the inactive sprite every
 * frame. Once the volume falls again, it restores the active sprite a single time, tracked by the
 * active flag.
 */
using UnityEngine;

public class HigherVolume : MonoBehaviour {
	
	private bool active = true;

	

	// Use this for initialization
	void Start () {
		active = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(GlobalStaticManager.InGameSettingsManager.volume == 10)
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

		GlobalStaticManager.InGameSettingsManager.pressedUpVolume();

		// At 9, a click raises the volume to 10, this check fails, and the next Update shows the
		// inactive sprite.
		if(GlobalStaticManager.InGameSettingsManager.volume < 10)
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
		// The inactive sprite serves as the pressed look, and it appears only while the volume is
		// below 10.
		if(GlobalStaticManager.InGameSettingsManager.volume < 10)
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
