/*
 * Owns the in-game menu state and the music volume. updateActive shows or hides the menu popup and
 * the three pause overlays together, whether called from the Escape key or from other scripts.
 * Volume moves in steps of 1 between 0 and 10, updating the text display and the background music.
 */
using UnityEngine;

public class InGameSettingsManager : MonoBehaviour {
	

		
		
		
		private GameObject menuWindowPopup;
		private GameObject transparent1;
		private GameObject transparent2;
		private GameObject transparent3;
		
		public int volume = 5;
		public bool activeOn = true;
		
		
		
		void Awake() {
			
		}
		// Use this for initialization
		void Start () {
			volume = 5;
			activeOn = true;
			
			// References are cached here because GameObject.Find only finds active objects, and
			// updateActive below deactivates them.
			menuWindowPopup = GameObject.Find("InGameMenuPopUp");
			transparent1 = GameObject.Find("GamePause_Transparent1");
			transparent2 = GameObject.Find ("GamePause_Transparent2");
			transparent3 = GameObject.Find ("GamePause_Transparent3");
			
			
			
			// activeOn starts true, so this first toggle hides the menu at start.
			updateActive ();
		}
		
		// Update is called once per frame
		void Update () {
			
			if(Input.GetKeyDown(KeyCode.Escape)) //friggin' Escape key
				updateActive ();
		}
		
		
		public void updateActive() {
			
			activeOn = !activeOn;
			
			menuWindowPopup.SetActive(activeOn);
			
			
			transparent1.SetActive(activeOn);
			transparent2.SetActive(activeOn);
			transparent3.SetActive(activeOn);
			
			
		}
		
		public void pressedUpVolume()
		{
			
			GameObject myTextGameObject = GameObject.Find("Text_CurrentVolume");
			TextMesh myTextMesh = myTextGameObject.GetComponent<TextMesh>();
			

			
			// At 10 a press changes nothing, including the text.
			if(volume <10)
			{
				volume++;
				myTextMesh.text = "" + volume;
				
				changeVolume();
				
				Debug.Log("Increased Volume : " + myTextMesh.text);
				
				
				
			}
			
			
		}
		
		public void pressedDownVolume()
		{
			
			GameObject myTextGameObject = GameObject.Find("Text_CurrentVolume");
			TextMesh myTextMesh = myTextGameObject.GetComponent<TextMesh>();
			
			
			if(volume>0)
			{
				
				volume--;
				myTextMesh.text = "" + volume;
				
				changeVolume();
				
				
				
				Debug.Log("Decreased Volume : " + volume);
			}
			
			
		}
		
		
		
		private void changeVolume()
		{
			
			//This is the main Background music. 
			GameObject myMainBackgroundSound = GameObject.Find("Background_Music"); 
			
			AudioSource volumeController = myMainBackgroundSound.GetComponent<AudioSource>();
			
			// Maps the 0..10 scale onto AudioSource volume: 7 gives 0.7.
			volumeController.volume = volume/10.0f;
		}
		
		
		
	}
