/*
 * Keeps one shared instance of each of six manager components in static fields and hands them out
 * through static properties. Each property creates its manager on first use by building a new
 * named GameObject and adding the component to it. Awake creates any managers still missing, in a
 * fixed order, and Start checks two of them again. Since the fields are static, every
 * GlobalStaticManager in the scene shares them, and a later instance creates nothing while the
 * first managers still exist.
 */
using UnityEngine;


public class GlobalStaticManager : MonoBehaviour {

    /// <summary>
    /// Static, so every caller and every instance of this class see the same managers; each field
    /// stays null until its Create method runs.
    /// </summary>
    private static SticksManager sSticksManager;
    private static GameManager sGameManager;
    private static PlayerManager sPlayerManager;
    private static GlobalGameManager sGlobalGameManager;
    private static InGameSettingsManager sInGameSettingsManager;
    private static HeroManager sHeroManager = null;

    private static void CreateInGameSettingsManager()
    {
        GameObject SettingsManager = new GameObject("InGameSettingsManager");
        SettingsManager.AddComponent<InGameSettingsManager>();
        // AddComponent already returns the new component; this lookup finds that same one, because
        // a freshly built GameObject has no other component of this type.
        sInGameSettingsManager = SettingsManager.GetComponent<InGameSettingsManager>();
    }

    public static InGameSettingsManager InGameSettingsManager
    {
        get
        {
            // Unity's equality operator treats a destroyed component as null, so a manager that
            // was destroyed, for example along with its scene, is rebuilt on the next access.
            if (null == sInGameSettingsManager)
            {
                CreateInGameSettingsManager();
            }
            return sInGameSettingsManager;
        }
    }

    private static void CreateHeroManager()
    {
        GameObject HeroManager = new GameObject("HeroManager");
        HeroManager.AddComponent<HeroManager>();
        sHeroManager = HeroManager.GetComponent<HeroManager>();
    }
    public static HeroManager HeroManager
    {
        get
        {
            if (null == sHeroManager)
            {
                CreateHeroManager();
            }
            return sHeroManager;
        }
    }
    
    private static void CreateSticksManager()
    {
        GameObject SticksManager = new GameObject("SticksManager");
        SticksManager.AddComponent<SticksManager>();
        sSticksManager = SticksManager.GetComponent<SticksManager>();
    }
    public static SticksManager SticksManager
    {
        get
        {
            if (null == sSticksManager)
            {
                CreateSticksManager();
            }
            return sSticksManager;
        }
    }

    private static void CreateGameManager()
    {
        Debug.Log("Game created");
        GameObject GameController = new GameObject("GameManager");
        GameController.AddComponent<GameManager>();
        sGameManager = GameController.GetComponent<GameManager>();
    }
    public static GameManager GameManager
    {
        get
        {
            if (null == sGameManager)
            {
                CreateGameManager();
            }
            return sGameManager;
        }
    }


    private static void CreatePlayerManager()
    {
        Debug.Log("ChampionSelect created");
        GameObject PlayerManager = new GameObject("PlayerManager");
        PlayerManager.AddComponent<PlayerManager>();
        sPlayerManager = PlayerManager.GetComponent<PlayerManager>();
    }
    public static PlayerManager PlayerManager
    {
        get
        {
            if (null == sPlayerManager)
            {
                CreatePlayerManager();
            }
            return sPlayerManager;
        }
    }


    private static void CreateGlobalGameManager()
    {
        Debug.Log("GlobalGameManager created");
        GameObject GlobalGameManager = new GameObject("GlobalGameManager");
        GlobalGameManager.AddComponent<GlobalGameManager>();
        sGlobalGameManager = GlobalGameManager.GetComponent<GlobalGameManager>();
    }
    public static GlobalGameManager GlobalGameManager
    {
        get
        {
            if (null == sGlobalGameManager)
            {
                CreateGlobalGameManager();
            }
            return sGlobalGameManager;
        }
    }




    /// <summary>
    /// AddComponent runs the new component's Awake at once, so each manager created later in this
    /// sequence can already reach the earlier ones through the static properties without causing a
    /// second creation.
    /// </summary>
    void Awake()
    {

        Debug.Log("Global Manager Awaked");


        if (null == sHeroManager)
        {
            CreateHeroManager();
        }
        if (null == sSticksManager)
        {
            CreateSticksManager();
        }
        if (null == sGameManager)
        {
            CreateGameManager();
        }
        if (null == sPlayerManager)
        {
            CreatePlayerManager();
        }
        if (null == sGlobalGameManager )
        {
            CreateGlobalGameManager();
        }
        if (null == sInGameSettingsManager)
        {
            CreateInGameSettingsManager();
        }
    }

    public GlobalStaticManager()
    {
    }
    /// <summary>
    /// Start runs after every Awake in the scene; these checks recreate the sticks and player
    /// managers if either was destroyed in between.
    /// </summary>
    void Start()
    {
        Debug.Log("Global Manager Started");
        if (null == sSticksManager)
        {
            CreateSticksManager();
        }
        if (null == sPlayerManager)
        {
            CreatePlayerManager();
        }
    }


}
