// The start: plays the engine's part. It builds GameScene as its scene would hold it, with the
// project's own components, then runs the player loop and prints what a player would see.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program {
    /// <summary>
    /// Objects that Main activates together once their fields are set. Objects made with active
    /// false stay out of this list and so stay inactive.
    /// </summary>
    static readonly List<GameObject> scene = new List<GameObject>();

    /// <summary>A scene object, kept inactive until the scene is loaded, as inspector fields come before Awake.</summary>
    static T Add<T>(string name, bool active = true) where T : Component {
        // The object starts inactive so that adding a component holds back Awake until Main
        // activates the object.
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        if (active) scene.Add(gameObject);
        return gameObject.AddComponent<T>();
    }

    /// <summary>Stands for a background tile's sprite and says where the tile was placed.</summary>
    class Tile : MonoBehaviour {
        void Start() => Debug.Log("Background tile at y = " + transform.position.y.ToString("0.00"));
    }

    static void Main() {
        // A scene must be in the build list to load. Loading comes before any object exists, since
        // it removes every object not kept by DontDestroyOnLoad.
        SceneManager.scenesInBuild.AddRange(new[] { "GameScene", "ShopScene" });
        SceneManager.LoadScene("GameScene");

        Camera camera = Add<Camera>("Main Camera");
        // Portrait screen: width over height is 9 / 16 = 0.5625.
        camera.aspect = 9f / 16f;
        camera.transform.position = new Vector3(0, 0, -10);
        // The ball has no components; the frame loop below moves it by hand.
        Transform ball = new GameObject("Ball").transform;
        camera.gameObject.AddComponent<CameraMovement>().target = ball;

        GameController game = Add<GameController>("GameController");
        game.uiPanels = new List<GameObject>();
        // One panel per UIPanelsName member, in declaration order, so index n of uiPanels is
        // member n.
        foreach (string panel in System.Enum.GetNames(typeof(UIPanelsName))) game.uiPanels.Add(new GameObject(panel));
        game.leftEdge = new GameObject("Left edge");
        game.rightEdge = new GameObject("Right edge");
        game.TopEdge = new GameObject("Top edge");
        game.bottomEdge = new GameObject("Bottom edge");
        // The toast starts hidden and, left out of the scene list, stays hidden until the game
        // activates it.
        game.toast = Add<DisableObject>("Toast", false).gameObject;
        game.toastMessage = game.toast.AddComponent<Text>();
        game.removeAdsButton = Add<Button>("Remove ads");
        game.removeAdsButton.gameObject.AddComponent<Image>();
        game.removeAdsSprite = new Sprite();
        game.adsRemovedSprite = new Sprite();
        game.settingsPanel = new GameObject("Settings");
        game.settingsPanel.SetActive(false);
        // Green is built by hand, because this Color type offers only red and blue.
        game.colors = new List<Color> { Color.red, Color.blue, new Color(0, 1, 0) };

        Leaderboard leaderboard = Add<Leaderboard>("Leaderboard");
        leaderboard.androidLeaderdIdForScore = "score_board";
        Add<LeaderboardIds>("LeaderboardIds").androidLeaderdId = "score_board";
        Add<FacebookManager>("FacebookManager");
        Add<AdsManager>("AdsManager").interstitialAdUnitId = "interstitial_unit";
        Add<AdRemover>("AdRemover");
        PlatformMaterialHolder holder = Add<PlatformMaterialHolder>("PlatformMaterialHolder");
        holder.levelMaterials = new List<Material> { new Material { name = "Level 1 stone" } };

        // An inactive template. Each copy made from it is active, so its Tile prints where that
        // copy was placed.
        GameObject tile = new GameObject("Background");
        tile.SetActive(false);
        tile.AddComponent<Tile>();
        Add<BackgroundManager>("BackgroundManager").bgPrefab = tile;

        Gradiant2 background = Add<Gradiant2>("Background quad");
        background.gameObject.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new Vector3[4] };
        background.colorsList = new List<Gradiant2.GradiantColors> { new Gradiant2.GradiantColors { topColor = Color.blue, bottomColor = Color.red } };
        background.changeItLive = true;

        MainPiller pillar = Add<MainPiller>("Pillar");
        pillar.gameObject.AddComponent<MeshRenderer>();

        // The obstacle stays inactive, with its collider and four child renderers off, as an
        // object waiting in a pool would be.
        Obstacle obstacle = Add<Obstacle>("Obstacle", false);
        obstacle.gameObject.AddComponent<BoxCollider>().enabled = false;
        for (int i = 0; i < 4; i++) {
            GameObject child = new GameObject("Obstacle part " + i);
            child.AddComponent<MeshRenderer>().enabled = false;
            child.transform.parent = obstacle.transform;
        }

        MuteScript mute = Add<MuteScript>("Mute button");
        mute.muteButtonImage = mute.gameObject.AddComponent<Image>();

        // Activation in list order runs Awake, then OnEnable, on each behaviour, so the camera and
        // the singletons wake before later objects.
        foreach (GameObject gameObject in scene) gameObject.SetActive(true);
        obstacle.OnObjectSpawnedUsingPool();
        obstacle.rotateRight();

        float speed = 0;
        for (int frame = 1; frame <= 180; frame++) {
            // Explicit Euler fall at 9.81 m/s² in 0.02 s steps. After frame 1, speed is -0.1962
            // and y is -0.0039. After frame 60 (1.2 s), speed is -11.772 and y is about -7.18.
            speed -= 9.81f * 0.02f;
            ball.position += new Vector3(0, speed * 0.02f, 0);
            // The frame runs after the ball has moved, so this frame's scripts see its new
            // position.
            PlayerLoop.Step(0.02f);
            // At every 60th frame (1.2, 2.4 and 3.6 s), prints the first active panel in enum
            // order along with the positions.
            if (frame % 60 == 0)
                Debug.Log($"t = {frame * 0.02f:0.0} s: panel {game.uiPanels.Find(p => p.activeSelf).name}, ball y = {ball.position.y:0.00}, "
                    + $"camera y = {camera.transform.position.y:0.00}, pillar y = {pillar.transform.position.y:0.00}, obstacle angle = {obstacle.transform.localEulerAngles.z:0.0}");
        }
        game.removeAds();
        Debug.Log("Pillar material: " + pillar.GetComponent<MeshRenderer>().material.name + ", toast: " + game.toastMessage.text);
        // Reports 42 to the leaderboard id held statically, then opens the leaderboard view.
        Leaderboard.reportScore(42, Leaderboard.staticLeaderboardIdForScore);
        game.showLeaderboard();
    }
}
