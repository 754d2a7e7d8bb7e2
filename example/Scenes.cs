// The host's part that Unity's scene files play: builds the scenes and prefabs with just the objects,
// names, components, field values and links that the scripts look up, and registers them with the
// engine stand-in. It holds no rule of the game.
using System;
using UnityEngine;

/// <summary>
/// Each Build method runs inside Engine.LoadScene, where Awake waits until the builder returns.
/// Fields set after AddComponent, such as logoScript.panelMain, are therefore in place when the
/// script wakes.
/// </summary>
public static class Scenes
{
	public const string Menu = "CutinScene";
	public const string Game = "GameScene3D_new_layout";
	public const string Win = "WinScreen";
	public const string Credits = "Credits";
	/// <summary>The board with a "generate" button: the map is connected when it is clicked.</summary>
	public const string MapGenerate = "MapGenerate";

	/// <summary>
	/// Both are set in Register, which must run before any scene builds; MapManager and the two
	/// sound scripts get these prefabs.
	/// </summary>
	static GameObject sNodePrefab;
	static GameObject sSoundPrefab;

	public static void Register()
	{
		Engine.RegisterScene(Menu, BuildMenu);
		// Game and MapGenerate share one builder and differ only in the generate button.
		Engine.RegisterScene(Game, () => BuildGame(false));
		Engine.RegisterScene(MapGenerate, () => BuildGame(true));
		Engine.RegisterScene(Win, BuildWin);
		Engine.RegisterScene(Credits, BuildCredits);

		// Prefabs are built outside the scene. Each given path is what Resources.Load finds, and
		// copies take the second argument as their name plus "(Clone)".
		Engine.Prefab("Prefabs/StackCard", "StackCard", go => go.AddComponent<SpriteRenderer>());
		Engine.Prefab("Prefabs/Stick/txtStickNumber", "txtStickNumber", go => go.AddComponent<TextMesh>());
		Engine.Prefab("Prefabs/Stick/txtExtraRolls", "txtExtraRolls", go => go.AddComponent<TextMesh>());
		// An empty build leaves an object with only its Transform.
		Engine.Prefab("Prefabs/GUItxtExtraRoll", "GUItxtExtraRoll", go => {});
		Engine.Prefab("Prefabs/GUItxtExtraSkill", "GUItxtExtraSkill", go => {});
		Engine.Prefab("Prefabs/ShadeChangeTurn", "ShadeChangeTurn", go => {});
		Engine.Prefab("Prefabs/shadeSkillActivated", "shadeSkillActivated", go => {});
		Engine.Prefab("Prefabs/ShadeEvent", "ShadeEvent", go => { go.AddComponent<TextMesh>(); go.AddComponent<TxtEventBehavior>(); });
		Engine.Prefab("Prefabs/SylpheelSkill", "SylpheelSkill", go => go.AddComponent<SylpheelSkillBehavior>());
		// With a null path, these two prefabs are reached only through the fields above, not
		// through Resources.Load.
		sNodePrefab = Engine.Prefab(null, "Node", go => { go.AddComponent<Node>(); go.AddComponent<SpriteRenderer>(); go.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10); });
		sSoundPrefab = Engine.Prefab(null, "MenuSound", go => go.AddComponent<AudioSource>());
	}

	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// The parent is set first, then localPosition, so x, y and z are relative to the parent;
		// with no parent they are world coordinates.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Clickable(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Make(name, parent, x, y, z);
		// The collider lets Engine.Click and Physics.Raycast reach the object, and its default
		// size is 1 on each side.
		go.AddComponent<BoxCollider>();
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static T With<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// Builds a clickable widget with a MetaInfo that carries the event's id, player and champion,
	/// plus the MenuEventManager. Player 0 and champion None are the defaults for widgets that
	/// belong to no player.
	/// </summary>
	static GameObject MenuEvent<TWidget>(string name, GameObject parent, string eventID, int playerID = 0,
		PlayerProperties.ChampionTypes champion = PlayerProperties.ChampionTypes.None) where TWidget : MonoBehaviour
	{
		GameObject go = Clickable(name, parent);
		go.AddComponent<TWidget>();
		MetaInfo meta = go.AddComponent<MetaInfo>();
		meta.EventID = eventID;
		meta.PlayerID = playerID;
		meta.Champion = champion;
		go.AddComponent<MenuEventManager>();
		return go;
	}

	static void BuildMenu()
	{
		GameObject background = Make("panelBackground", null);
		GameObject main = Make("panelMain", null);
		// Both panels start inactive, so LoadScene, which wakes only objects active in the
		// hierarchy, leaves the scripts under panelMain unwoken.
		background.SetActive(false);
		main.SetActive(false);
		GameObject logo = Make("Logo", null);
		With<UI2DSprite>(logo);
		LogoBehaviourScript logoScript = With<LogoBehaviourScript>(logo);
		logoScript.panelMain = main;
		logoScript.panelBackground = background;

		With<PlayerNameInput>(Make("PlayerNameInput", main));
		for (int id = 1; id <= 2; id++) {
			// For id 2, this makes Player2UserNameInput and the buttons Player2BoldStone,
			// Player2Sylpheel and Player2Berry, each champion's enum name joined to the prefix.
			MenuEvent<UIInput>("Player" + id + "UserNameInput", main, "SaveUserName", id);
			foreach (PlayerProperties.ChampionTypes champion in new[] { PlayerProperties.ChampionTypes.BoldStone, PlayerProperties.ChampionTypes.Sylpheel, PlayerProperties.ChampionTypes.Berry })
				MenuEvent<UIEventTrigger>("Player" + id + champion, main, "SaveChampion", id, champion);
		}
		MenuEvent<UISlider>("MusicSlider", main, "SaveMusicVolume");
		MenuEvent<UISlider>("SoundSlider", main, "SaveSoundVolume");
		MenuEvent<UIButton>("StartGame", main, "StartGame");
		MenuEvent<UIButton>("Credits", main, "Credits");
		MenuEvent<UIButton>("Quit", main, "Quit");
		// The level name is the same string as Scenes.Credits.
		With<LoadLevelOnMouse>(Clickable("CreditsLink", main)).LevelName = "Credits";

		GameObject cards = Make("Cards", main, 0, -50);
		for (int i = 1; i <= 3; i++) {
			// Card i sits at local (20i, 5, 3) under Cards at (0, -50), so card 3 is at (60, -45,
			// 3).
			GameObject card = Clickable("Card" + i, cards, 20 * i, 5, 3);
			With<ChooseCard>(card);
			GameObject selected = Make("Selected", card, 0, 0, 2);
			With<ChooseCardSelected>(selected);
			// Each card's Selected marker starts hidden.
			selected.SetActive(false);
		}

		// The character viewer: its camera looks along +z at the buttons and the character.
		GameObject viewerCamera = Make("MainCamera", null, 0, 100, -10);
		// The tag makes this Camera.main, which the host's hold command uses to place the mouse.
		viewerCamera.tag = "MainCamera";
		With<Camera>(viewerCamera);
		GameObject character = Make("MainCharacter", null, 0, 103, 5);
		With<Animation>(character);
		CharacterController viewer = With<CharacterController>(Make("CharacterViewer", null));
		viewer.MainCharacter = character;
		viewer.Speed = 90;
		string[] buttons = { "CharacterRotateR", "CharacterRotateL", "CharacterWalk", "CharacterWait", "CharacterAttackA", "CharacterAttackB", "CharacterChoose", "CharacterDeath" };
		for (int i = 0; i < buttons.Length; i++)
			Clickable(buttons[i], null, -5.25f + 1.5f * i, 98);

		Instantiating_SecondSound second = With<Instantiating_SecondSound>(Make("SecondSound", null));
		second.prefabWithAudioSource = sSoundPrefab;
		second.delayTime = 1;
		second.destroyTime = 2;
		second.Xpos = 1; second.Ypos = 2; second.Zpos = 3;
		SoundLooping_withOverlay looping = With<SoundLooping_withOverlay>(Make("LoopingSound", null));
		looping.prefabWithAudioSource = sSoundPrefab;
		looping.destroyTime = 4;

		GameObject minion = Make("BoldstoneMinion", null, 100, 0, -100);
		With<Animator>(minion);
		With<BoldstoneMinionAnimationBehavior>(minion);
	}

	static void BuildGame(bool withGenerateButton)
	{
		Make("GlobalStaticManager", null).AddComponent<GlobalStaticManager>();
		Make("SelectCircle", null);
		With<AudioSource>(Make("SEKnockout", null));
		With<AudioSource>(Make("Background_Music", null));

		// The board: KeyNode2 forks to a long way (A, past the ExtraSkill node KeyNode3) and a shortcut (B).
		// It lies where the hero camera can follow it (follow depth = node z - 150, within 18..218).
		GameObject map = Make("Map", null, -100, 700, 250);
		MapManager mapManager = With<MapManager>(map);
		mapManager.mNode = sNodePrefab;
		mapManager.doConnectNodes = true;
		// Local layout: KeyNode1 (0,0), KeyNode2 (90,0), KeyNode3 (90,90), KeyNode4 (180,90),
		// ExitButton (270,90).
		Node start = KeyNode(map, "KeyNode1", 0, 0);
		Node fork = KeyNode(map, "KeyNode2", 90, 0);
		Node extra = KeyNode(map, "KeyNode3", 90, 90);
		Node merge = KeyNode(map, "KeyNode4", 180, 90);
		Node exitButton = KeyNode(map, "ExitButton", 270, 90);
		start.isStart = true;
		Link(start, fork, 2);
		fork.isKey = true;
		Link(fork, extra, 2);
		// Branch B leaves the fork straight for KeyNode4 with one node between. The long way
		// through KeyNode3 has two nodes between on each of its two links.
		fork.NextB = merge.gameObject;
		fork.NextBNodeCount = 1;
		extra.ExtraSkill = true;
		Link(extra, merge, 2);
		With<ExtraSkillCubeBehavior>(Make("ExtraSkillCube", extra.gameObject, 0, 0, -5));
		Link(merge, exitButton, 2);
		exitButton.isGoal = true;
		// Exit is made under Map for its placement, then taken out to be a root object; it is a
		// second goal besides ExitButton.
		GameObject exit = Make("Exit", map, 300, 120);
		exit.transform.parent = null;
		With<Node>(exit).isGoal = true;
		With<SpriteRenderer>(exit);

		GameObject heroes = Make("Heroes", null);
		for (int id = 1; id <= 2; id++) {
			// Each player's view holds the Transparent child that the host's click checks, four
			// sticks and the roll button.
			GameObject view = Make("ViewPlayer" + id, null);
			With<MetaInfo>(view).PlayerID = id;
			With<Player>(view);
			Make("Transparent", view);
			GameObject sticks = Make("Sticks", view);
			for (int i = 0; i < 4; i++)
				With<StickBehavior>(Make("Stick3D" + i, sticks));
			GameObject roll = Clickable("buttonRoll", view);
			Player player = view.GetComponent<Player>();
			// Set replaces the button's list with this one callback, so a click on buttonRoll runs
			// this player's ThrowSticks.
			EventDelegate.Set(With<UIButton>(roll).onClick, player.ThrowSticks);
			Make("StickGround", view);
			With<TextMesh>(Make("txtRollsLeft", view));
			With<TextMesh>(Make("txtPlayer" + id + "Rolls", null));
			With<TextMesh>(Make("PlayerName" + id, null));
			Make("CardStack" + id, null, 0, -100 * id);
			txtSkillAmountBehavior skillText = With<txtSkillAmountBehavior>(Make("txtSkillAmount" + id, null));
			skillText.PlayerName = "Player" + id;
			With<TextMesh>(skillText.gameObject);

			// Player 1's heroes are Boldstone and player 2's are Sylpheel; the same string names
			// each hero's Animator child.
			string champion = id == 1 ? "Boldstone" : "Sylpheel";
			GameObject statusSet = Make("HeroStatus", view);
			for (int h = 1; h <= 2; h++) {
				// The heroes are named Hero11, Hero12, Hero21 and Hero22, and all start on
				// KeyNode1.
				GameObject hero = Clickable("Hero" + id + h, heroes);
				hero.transform.position = start.transform.position;
				HeroBehavior behavior = With<HeroBehavior>(hero);
				behavior.BelongsToPlayer = id;
				behavior.mSpeed = 3;
				behavior.mCurrentNode = start.gameObject;
				behavior.mPlayer = view;
				behavior.Champion = champion;
				With<AudioSource>(hero);
				With<Animator>(Make(champion, hero));
				// Only each player's first hero gets a skill camera, and the camera starts
				// disabled.
				if (h == 1) {
					GameObject skillCamera = Make("SkillCamera", hero);
					With<Camera>(skillCamera).enabled = false;
					With<SkillCameraBehavior>(skillCamera);
				}
				GameObject status = Clickable("Status" + id + h, statusSet);
				// Each status object points at its hero.
				With<HeroStatus>(status).mHero = hero;
				With<AudioSource>(status);
				With<SpriteRenderer>(Make("Select", status));
			}
		}

		GameObject skillButton = Clickable("SkillButton", null);
		// The player object is looked up at click time from the current player number, e.g.
		// Player2, so the button acts for whichever player's turn it is.
		EventDelegate.Set(With<UIButton>(skillButton).onClick, () =>
			GameObject.Find("Player" + GlobalStaticManager.GameManager.CurrentPlayer).GetComponent<PlayerProperties>().CastingSkill());

		// Its z of 18 is the low end of the follow range named above.
		GameObject camera = Make("CameraHero", null, -15, 636, 18);
		With<Camera>(camera);
		With<CameraHeroBehavior>(camera);

		GameObject popup = Make("InGameMenuPopUp", null);
		for (int i = 1; i <= 3; i++) Make("GamePause_Transparent" + i, null);
		With<TextMesh>(Make("Text_CurrentVolume", popup)).text = "5";
		With<HigherVolume>(Clickable("HigherVolume", popup));
		With<LowerVolume>(Clickable("LowerVolume", popup));
		With<BackButton>(Clickable("BackButton", popup));
		GameObject quit = Clickable("QuitGameButton", popup);
		With<QuitGameButton>(quit);
		// The quit button also loads the menu scene when clicked.
		With<LoadLevelOnMouse>(quit).LevelName = Menu;
		With<SettingsButton>(Clickable("SettingsButton", null));

		// Only the MapGenerate scene gets the generate button.
		if (withGenerateButton) With<GenerateMap>(Clickable("generate", null));
	}

	static Node KeyNode(GameObject map, string name, float x, float y)
	{
		GameObject go = Clickable(name, map, x, y);
		// Key nodes get a 10 x 10 x 10 collider, like the Node prefab.
		go.GetComponent<BoxCollider>().size = new Vector3(10, 10, 10);
		return With<KeyNode>(go);
	}

	/// <summary>
	/// Only branch A is set here; the fork's branch B is set by hand.
	/// </summary>
	static void Link(Node from, Node to, int nodesBetween)
	{
		from.NextA = to.gameObject;
		from.NextANodeCount = nodesBetween;
	}

	static void BuildWin()
	{
		With<WinManager>(Make("WinManager", null));
		for (int id = 1; id <= 2; id++)
			foreach (string label in new[] { "Player" + id + "ManaStone", "Player" + id + "WinCount", "Player" + id + "PlayCount", "LabelPlayer" + id })
				With<UILabel>(Make(label, null));
		With<UISprite>(Make("WinnerSprite", null));
		With<UILabel>(Make("WinnerName", null));
		MenuEvent<UIButton>("Replay", null, "Replay");
		MenuEvent<UIButton>("Menu", null, "Menu");
	}

	static void BuildCredits()
	{
		With<MenuButton>(Clickable("MenuButton", null));
	}
}
