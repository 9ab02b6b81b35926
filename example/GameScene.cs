using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene with its Inspector values: each object is made inactive, given its values, then
/// woken, GameControl first.
/// </summary>
public class GameScene
{
    public GameControl gameControl;
    public Camera camera;
    public CharacterManager characterManager;
    public CountdownTimer countdownTimer;
    public GameOver gameOver;
    public Ads ads;
    public GameLoadScene gameLoadScene;
    public AutoLoad autoLoad;
    public DeveloperPage developerPage;
    public DestroySelf destroySelf;
    public AudioSource audioSource;

    public static GameScene Build()
    {
        GameScene scene = new GameScene();
        // An AudioSource is not a MonoBehaviour, so it has nothing to wake and its object can be
        // active at once; its played list is what the example prints and the tests compare.
        scene.audioSource = new GameObject().AddComponent<AudioSource>();
        // The three buttons below share this one clip, so the list of played clips cannot tell
        // which button played it.
        AudioClip click = new AudioClip { name = "click" };

        scene.gameControl = Inactive().AddComponent<GameControl>();
        scene.gameControl.volume = 1f;
        // AutoSave shares GameControl's object, so the two wake together; per GameControlTests it
        // writes the save file in its Start on the first frame, not during Build.
        scene.gameControl.gameObject.AddComponent<AutoSave>();

        scene.camera = Inactive().AddComponent<Camera>();
        scene.camera.orthographicSize = 5f;
        scene.camera.aspect = 1.6f;
        // CameraClamp works from these two values; SceneButtonTests expects a size of about
        // 6.40625 for aspect 1.6.
        scene.camera.gameObject.AddComponent<CameraClamp>().camera = scene.camera;

        CharacterManager manager = scene.characterManager = Inactive().AddComponent<CharacterManager>();
        manager.mySoundSpin = new AudioClip { name = "spin" };
        manager.mySourceSpin = scene.audioSource;
        // Each stage has a turn count, a top angle and a bottom value; CharacterManagerTests shows
        // a bottom built as top plus count times bottom value, wrapped by 360 once, e.g. 270 + 3 ×
        // 90 = 540, stored as 180.
        manager.stage1RotateTimes = new[] { 1, 2 };
        manager.stage1TopRotateValue = new[] { 0, 90, 180, 270 };
        manager.stage1BottomRotateValue = new[] { 90, -90 };
        manager.stage2RotateTimes = new[] { 1, 2, 3 };
        manager.stage2TopRotateValue = new[] { 0, 45, 90, 135 };
        manager.stage2BottomRotateValue = new[] { 45, -90 };
        manager.stage3RotateTimes = new[] { 2, 3 };
        manager.stage3TopRotateValue = new[] { 0, 60, 120 };
        manager.stage3BottomRotateValue = new[] { 30, -60 };
        manager.stage4RotateTimes = new[] { 2, 3, 4 };
        manager.stage4TopRotateValue = new[] { 0, 30, 60, 90 };
        manager.stage4BottomRotateValue = new[] { 30, -45 };
        manager.stage5RotateTimes = new[] { 3, 4, 5 };
        manager.stage5TopRotateValue = new[] { 0, 15, 30, 45 };
        manager.stage5BottomRotateValue = new[] { 15, -20, 24 };
        // The tops and bottoms are active objects with no components; only their transforms turn.
        manager.kikiTop = new GameObject();
        manager.kikiBottom = new GameObject();
        manager.mimiTop = new GameObject();
        manager.mimiBottom = new GameObject();
        manager.viviTop = new GameObject();
        manager.viviBottom = new GameObject();
        // The wrong markers start hidden; GameOver.RoundOverCheck shows those of the unsolved
        // characters.
        manager.kikiWrong = Inactive();
        manager.mimiWrong = Inactive();
        manager.viviWrong = Inactive();

        scene.gameOver = Inactive().AddComponent<GameOver>();
        scene.gameOver.characterManager = manager;

        scene.countdownTimer = Inactive().AddComponent<CountdownTimer>();
        scene.countdownTimer.text = scene.countdownTimer.gameObject.AddComponent<Text>();
        // When its countdown runs out, the timer hands over to this GameOver; RoundTests shows
        // that this happens once per round.
        scene.countdownTimer.GameOver = scene.gameOver;

        scene.ads = Inactive().AddComponent<Ads>();
        scene.ads.mySound = click;
        scene.ads.mySource = scene.audioSource;
        // After a press that shows no ad, this scene loads half a second of game time later
        // (SceneButtonTests).
        scene.ads.sceneToLoad = "Game";

        scene.gameLoadScene = Inactive().AddComponent<GameLoadScene>();
        scene.gameLoadScene.mySound = click;
        scene.gameLoadScene.mySource = scene.audioSource;
        scene.gameLoadScene.sceneToLoad = "Game";
        // The loading screen starts hidden; SceneToLoad shows it at once.
        scene.gameLoadScene.loadingScreen = Inactive();

        scene.autoLoad = Inactive().AddComponent<AutoLoad>();
        scene.autoLoad.sceneToAutoLoad = "Menu";
        // The delay is counted in game time, so Menu loads only after three seconds' worth of
        // Engine.Frame calls.
        scene.autoLoad.timeToLoad = 3f;

        scene.developerPage = Inactive().AddComponent<DeveloperPage>();
        scene.developerPage.mySound = click;
        scene.developerPage.mySource = scene.audioSource;

        scene.destroySelf = Inactive().AddComponent<DestroySelf>();

        // GameControl's object is activated first, so GameControl.control is set before any later
        // behaviour wakes; a second GameControl added later finds it set and destroys its own
        // object.
        foreach (Component component in new Component[] { scene.gameControl, scene.camera, manager, scene.gameOver, scene.countdownTimer, scene.ads, scene.gameLoadScene, scene.autoLoad, scene.developerPage, scene.destroySelf })
        {
            component.gameObject.SetActive(true);
        }
        return scene;
    }

    /// <summary>
    /// Deactivating a new object that has no components stops nothing; it only makes AddComponent
    /// skip Awake until SetActive(true).
    /// </summary>
    static GameObject Inactive()
    {
        GameObject gameObject = new GameObject();
        gameObject.SetActive(false);
        return gameObject;
    }
}
