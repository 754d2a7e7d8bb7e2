/*
 * Plays the intro logo as a frame-by-frame sprite animation, then turns on the main and background
 * panels and destroys itself. If the global manager says the logo already played, it does this at
 * once in Start.
 */
using UnityEngine;

public class LogoBehaviourScript : MonoBehaviour {

	private const float kTime = 0.1f;
	private float mTime;
	public GameObject panelMain;
	public GameObject panelBackground;

	private int mImageCount = 16;
	void Start () {
		if(GlobalStaticManager.GlobalGameManager.LogoHasPlayed) {
			panelMain.SetActive(true);
			panelBackground.SetActive(true);

			Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Real time is used, so frames advance every 0.1 s even if the time scale changes; frames
		// load from 16 down to 1, padded to two digits (5 becomes "05").
		if(mImageCount > 0 && Time.realtimeSinceStartup - mTime > kTime) 
		{
			gameObject.GetComponent<UI2DSprite>().sprite2D = Resources.Load("Textures/logo/MiveNor-Intro-Scratch_"+mImageCount.ToString("D2") , typeof(Sprite)) as Sprite;
			mImageCount--;
			mTime = Time.realtimeSinceStartup;
		} else if(mImageCount <= 0 && Time.realtimeSinceStartup - mTime > kTime) {
			// After frame 1 the counter keeps falling to -13, holding the last frame for about 14
			// more ticks (roughly 1.4 s) before the panels appear.
			if(mImageCount > -13) {
				mImageCount--;
			} else {
				GlobalStaticManager.GlobalGameManager.LogoHasPlayed = true;
				panelMain.SetActive(true);
				panelBackground.SetActive(true);
	
				Destroy(this.gameObject);
			}
			mTime = Time.realtimeSinceStartup;
		}
	}
}
