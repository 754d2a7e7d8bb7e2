/*
 * Connects an NGUI widget on the same object to a global game-manager action, chosen by the
 * EventID on its MetaInfo. Start reads MetaInfo, caches the input or slider where needed, and
 * binds the matching handler to onChange or onClick with EventDelegate.Set. Each handler then
 * forwards the player ID, text, champion or slider value to GlobalStaticManager.GlobalGameManager.
 * EventIDs that match no case bind nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuEventManager : MonoBehaviour {

	/// <summary>
	/// Inside this class, the name Input refers to this property, not to UnityEngine.Input.
	/// </summary>
	private UIInput Input { get; set; }
	private UISlider Slider { get; set; }
	private MetaInfo Meta {	get; set; }

	static private Dictionary<string, int> ai;

	public MenuEventManager() {}

	void Start ()
	{
		Meta = GetComponent<MetaInfo>();
		// Without MetaInfo nothing is bound, so the widget stays inert.
		if(Meta == null) {
			Debug.Log( "MetaInfo is missing in " + name);
			return;
		}

		switch(Meta.EventID) {
			case "SaveUserName":
				// The cached Input and Slider are read later by the handlers, so each handler only
				// works on an object set up for its own event.
				Input = GetComponent<UIInput>();
				if(Input != null)
				{
					EventDelegate.Set(Input.onChange, SaveUserName);
				}
			break;

			case "SaveChampion":
				// The click cases expect the trigger or button component on the same object.
				EventDelegate.Set(GetComponent<UIEventTrigger>().onClick, SaveChampion);
			break;

			case "SaveMusicVolume":
				Slider = GetComponent<UISlider>();
				if(Slider != null)
					EventDelegate.Set(Slider.onChange, SaveMusicVolume);
			break;

			case "SaveSoundVolume":
				Slider = GetComponent<UISlider>();
				if(Slider != null)
					EventDelegate.Set(Slider.onChange, SaveSoundVolume);
			break;

			case "StartGame":
				EventDelegate.Set(GetComponent<UIButton>().onClick, StartGame);
			break;

			case "Replay":
				EventDelegate.Set(GetComponent<UIButton>().onClick, Replay);
			break;

			case "Menu":
				EventDelegate.Set(GetComponent<UIButton>().onClick, Menu);
			break;
			case "Credits":
				EventDelegate.Set(GetComponent<UIButton>().onClick, Credits);
			break;
			case "Quit":
				EventDelegate.Set(GetComponent<UIButton>().onClick, QuitGame);
			break;
		}
	}

	void SaveUserName() {
		// Meta.PlayerID chooses which player's name is overwritten on every text change.
		GlobalStaticManager.GlobalGameManager.SetUserName(Meta.PlayerID, Input.text);
	}

	void SaveChampion() {
		GlobalStaticManager.GlobalGameManager.SetChampion(Meta.PlayerID, Meta.Champion);
	}

	void SaveMusicVolume() {
		GlobalStaticManager.GlobalGameManager.MusicVolume = Slider.value;
	}

	void SaveSoundVolume() {
		GlobalStaticManager.GlobalGameManager.SoundVolume = Slider.value;
	}

	void StartGame() {
		GlobalStaticManager.GlobalGameManager.StartGame();
	}
	void Replay() {
		GlobalStaticManager.GlobalGameManager.Replay();
	}
	void Credits() {
		GlobalStaticManager.GlobalGameManager.Credits();
	}
	void Menu() {
		GlobalStaticManager.GlobalGameManager.Menu();
	}

	void QuitGame() {
		GlobalStaticManager.GlobalGameManager.QuitGame();
	}
}
