using UnityEngine;

/// <summary>
/// One in the scene: every script reaches the rest of the game through GameData.instance.
/// </summary>
public class GameData : MonoBehaviour {

    public static GameData instance;

    public InventoryManager inventoryManager;
    public Closet closet;
    public ScreenController screencontroller;
    public PlayerData playerData;
    public PatchinkoLifes patchinkoLifes;
    public LobbyMenu lobbyMenu;
    public TimeController timeController;
    public ScoreFlags scoreFlags;
    public GroupObstaclesGeneratorData groupObstacleGeneratorData;
    public ScrollTreadMill floorTreadMill;
    public SaveLoad saveload;
    public FinalScore finalScore;
    public GameObject coinManager;
    public GameObject gameScreen;
    public AnalyticsTracker tracker;
    public IABManager iabManager;
    public Achievements achievements;
    public GameCamera gameCamera;
    public Border borderLeft;
    public Border borderRight;
    public Avalancha avalancha;
    public DestroyerData destroyerData;

    public float _gameDataHighscore;
    public bool pachinkoStart;

    void Awake () {
        instance = this;
    }

    /// <summary>
    /// The saved progress is read when the game starts.
    /// </summary>
    void Start () {
        saveload.LoadAllData();
    }
}
