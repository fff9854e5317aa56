/*
 * Checks the game's components one behaviour per test by building each object the way a scene
 * would, stepping the player loop in 0.02-second frames and asserting on positions, active flags,
 * saved prefs and console text. The constructor resets the scene list, the loaded scene,
 * PlayerPrefs and five singleton instance fields before each test, because xUnit makes a new class
 * instance per test while that static state would otherwise carry over. Add, Run, Output,
 * MainCamera and Controller build the shared fixtures. Parallel runs are off because the tests
 * share PlayerPrefs, Console.Out and SceneManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of shared/jobs.md, each on objects built as the scene builds them.</summary>
public class JobTests {
    public JobTests() {
        SceneManager.scenesInBuild.Clear();
        // Both names must be registered so loading a scene by name succeeds in the scene tests.
        SceneManager.scenesInBuild.AddRange(new[] { "GameScene", "ShopScene" });
        SceneManager.LoadScene("GameScene");
        PlayerPrefs.DeleteAll();
        // Clearing these lets the next component of each type claim the instance as it wakes;
        // otherwise a singleton from an earlier test would win.
        GameController.instance = null;
        AdsManager.instance = null;
        AdRemover.instance = null;
        PlatformMaterialHolder.instance = null;
        Leaderboard.instance = null;
    }

    /// <summary>Adds a component to a new object; set runs before Awake, as a scene's fields do.</summary>
    static T Add<T>(Action<T> set = null) where T : Component {
        GameObject gameObject = new GameObject(typeof(T).Name);
        // Unity runs Awake only once an object is active, so keeping it inactive lets set fill
        // fields first, as a scene's serialized values are filled.
        gameObject.SetActive(false);
        T component = gameObject.AddComponent<T>();
        set?.Invoke(component);
        gameObject.SetActive(true);
        return component;
    }

    static void Run(float seconds) {
        // The frame count is seconds / 0.02 rounded, so Run(1) steps 50 frames and Run(0.9f) steps
        // 45; rounding keeps a float quotient just under a whole number from losing a frame.
        for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++) PlayerLoop.Step(0.02f);
    }

    static string Output(Action action) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Restoring in finally keeps Console.Out intact when the action throws, as the
        // missing-scene and out-of-range cases may.
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    static Camera MainCamera(float y = 0) {
        // Orthographic size 5 and aspect 0.5 give a view 10 high and 5 wide, which is why the
        // edges test expects ±2.5 in x and ±5 in y.
        Camera camera = Add<Camera>(c => { c.orthographicSize = 5; c.aspect = 0.5f; });
        camera.transform.position = new Vector3(0, y, -10);
        return camera;
    }

    static GameController Controller() {
        MainCamera();
        // Every reference the controller uses is set before its Awake runs.
        return Add<GameController>(g => {
            g.uiPanels = new List<GameObject>();
            // Five panels, indexed by the integer value of each UIPanelsName in the panels test.
            for (int i = 0; i < 5; i++) g.uiPanels.Add(new GameObject("panel " + i));
            g.leftEdge = new GameObject("left");
            g.rightEdge = new GameObject("right");
            g.TopEdge = new GameObject("top");
            g.bottomEdge = new GameObject("bottom");
            g.toast = new GameObject("toast");
            // The toast starts hidden and carries DisableObject, so it hides itself after its
            // delay; the toast test expects that within 1.1 s.
            g.toast.SetActive(false);
            g.toast.AddComponent<DisableObject>();
            g.toastMessage = g.toast.AddComponent<Text>();
            // The button needs an Image because the ads tests read its sprite.
            g.removeAdsButton = Add<Button>(b => b.gameObject.AddComponent<Image>());
            g.removeAdsSprite = new Sprite();
            g.adsRemovedSprite = new Sprite();
            g.settingsPanel = new GameObject("settings");
            // Three distinct colours, so each round of three getTheNextColor calls must produce a
            // set of three.
            g.colors = new List<Color> { Color.red, Color.blue, new Color(0, 1, 0) };
        });
    }

    class Tile : MonoBehaviour {
        public static List<float> heights = new List<float>();
        /// <summary>
        /// Rounding to two places lets the heights compare exactly; the list is static and is
        /// cleared by the test that uses it.
        /// </summary>
        void Awake() => heights.Add((float)Math.Round(transform.position.y, 2));
    }

    [Fact]
    public void BackgroundTilesStackDownFromFive() {
        GameObject prefab = new GameObject("bg");
        // An inactive prefab never wakes, so its own Tile adds no height and only spawned tiles
        // are recorded.
        prefab.SetActive(false);
        prefab.AddComponent<Tile>();
        Tile.heights.Clear();
        Add<BackgroundManager>(b => b.bgPrefab = prefab);
        PlayerLoop.Step(0.02f);
        // Five tiles from y 5 downward, each about 3.57 below the last.
        Assert.Equal(new[] { 5f, 1.43f, -2.14f, -5.71f, -9.28f }, Tile.heights);
    }

    [Fact]
    public void CameraEasesDownToAFallingTargetButNotUp() {
        Transform target = new GameObject("target").transform;
        Camera camera = MainCamera();
        camera.gameObject.AddComponent<CameraMovement>().target = target;
        for (int frame = 0; frame < 50; frame++) {
            // The target falls 0.1 per frame, reaching -5 after 50 frames.
            target.position -= new Vector3(0, 0.1f, 0);
            PlayerLoop.Step(0.02f);
        }
        float y = camera.transform.position.y;
        // The camera must have moved down but still lag behind the target, which shows easing
        // rather than snapping.
        Assert.InRange(y, -4.9f, -0.1f);
        // The target jumps above the camera, and for a full second the camera must stay exactly
        // where it was.
        target.position = new Vector3(0, 3, 0);
        Run(1);
        Assert.Equal(y, camera.transform.position.y);
    }

    [Fact]
    public void RisingPlayerCameraNeverMovesBackDown() {
        Transform player = new GameObject("player").transform;
        Camera camera = MainCamera(2);
        camera.gameObject.AddComponent<CompleteCameraController>().player = player.gameObject;
        // One frame before the player moves lets the controller's first update run with the player
        // at the origin.
        PlayerLoop.Step(0.02f);
        player.position = new Vector3(0, 10, 0);
        Run(20);
        float y = camera.transform.position.y;
        Assert.InRange(y, 2.1f, 12f);
        player.position = new Vector3(0, -10, 0);
        Run(1);
        // Strictly higher means the camera was still climbing after 20 s and the drop to -10 did
        // not turn it back.
        Assert.True(camera.transform.position.y > y);
    }

    [Fact]
    public void ClearPlayerPrefsDeletesEveryKey() {
        PlayerPrefs.SetInt("ADSREMOVED", 1);
        PlayerPrefs.SetString("AudioStatus", "OFF");
        // No frame is stepped, so the keys are gone as soon as the component wakes.
        Add<ClearPlayerPrefs>();
        Assert.Equal((0, "none"), (PlayerPrefs.GetInt("ADSREMOVED", 0), PlayerPrefs.GetString("AudioStatus", "none")));
    }

    [Fact]
    public void ObjectsHideAfterTheirDelayAfterEachEnable() {
        GameObject after = Add<DeactivateAfter>().gameObject, disable = Add<DisableObject>().gameObject;
        for (int round = 0; round < 2; round++) {
            // Both objects are still shown at 0.9 s; by 1.1 s only DisableObject has hidden its
            // object, and DeactivateAfter hides its own within 2.1 s.
            Run(0.9f);
            Assert.True(disable.activeSelf);
            Run(0.2f);
            Assert.Equal((false, true), (disable.activeSelf, after.activeSelf));
            Run(1);
            Assert.False(after.activeSelf);
            // The second round checks that re-enabling restarts each delay.
            after.SetActive(true);
            disable.SetActive(true);
        }
    }

    [Fact]
    public void EpochCountsSecondsSince2016AsAbsoluteGaps() {
        // Seconds since 1 January 2016 UTC; the two-second margin allows for the clock ticking
        // between the two readings.
        int now = (int)(DateTime.UtcNow - new DateTime(2016, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        Assert.InRange(Epoch.Current(), now, now + 2);
        Assert.InRange(Epoch.SecondsElapsed(Epoch.Current() - 100), 100, 102);
        // A time 100 s ahead still gives a positive gap of about 100, so the gap is absolute.
        Assert.InRange(Epoch.SecondsElapsed(Epoch.Current() + 100), 98, 100);
        Assert.Equal(15, Epoch.SecondsElapsed(5, 20));
    }

    [Fact]
    public void FacebookInitialisesOnceAndActivatesOnStartAndEachResume() {
        FacebookManager manager = null;
        // Creating the manager prints initialisation and then activation, as two
        // newline-terminated lines.
        Assert.Equal("Facebook SDK initialised\nFacebook app activated\n", Output(() => manager = Add<FacebookManager>()));
        // Pausing prints nothing; only resuming activates again.
        Assert.Equal("", Output(() => manager.gameObject.SendMessage("OnApplicationPause", true)));
        Assert.Equal("Facebook app activated\n", Output(() => manager.gameObject.SendMessage("OnApplicationPause", false)));
    }

    [Fact]
    public void ScenesLoadByNameAndNextLevelShowsAnInterstitialUnlessAdsWereBought() {
        GameController game = Controller();
        game.loadShopScene();
        Assert.Equal("ShopScene", SceneManager.GetActiveScene().name);
        game.restartGame();
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Add<FadePanelForServices>(f => f.nextLeveToLoad = "ShopScene").loadNextScene();
        // A panel with no scene name set prints an error and leaves ShopScene active.
        Assert.Contains("Error", Output(Add<FadePanelForServices>().loadNextScene));
        Assert.Equal("ShopScene", SceneManager.GetActiveScene().name);

        Add<AdsManager>(a => a.interstitialAdUnitId = "unit");
        LoadNextLevel loader = Add<LoadNextLevel>();
        // With an AdsManager present, each call to loadNextLevel shows an interstitial for the
        // configured unit.
        Assert.Contains("Interstitial shown: unit", Output(loader.loadNextLevel));
        Assert.Equal("ShopScene", SceneManager.GetActiveScene().name);
        Assert.Contains("Interstitial shown", Output(loader.loadNextLevel));
        // With ads bought saved as 1, no interstitial is shown.
        PlayerPrefs.SetInt("ADSREMOVED", 1);
        Assert.DoesNotContain("Interstitial", Output(loader.loadNextLevel));
    }

    static int ActivePanel(GameController game) {
        // Exactly one panel may be active before its index is returned.
        Assert.Single(game.uiPanels, p => p.activeSelf);
        return game.uiPanels.FindIndex(p => p.activeSelf);
    }

    [Fact]
    public void GameStartsWaitingWithOnePanelAndShowsPanelsByName() {
        GameController game = Controller();
        // A second controller must not replace the first as instance.
        Add<GameController>();
        Assert.Equal((game, 60), (GameController.instance, Application.targetFrameRate));
        PlayerLoop.Step(0.02f);
        Assert.Equal((GameStates.waitingToStart, 1), (game.stateOfTheGame, ActivePanel(game)));
        foreach (UIPanelsName panel in Enum.GetValues<UIPanelsName>()) {
            game.showPanel(panel.ToString());
            // Each panel name activates the panel at that enum value's index.
            Assert.Equal((int)panel, ActivePanel(game));
        }
        game.startButtonClicked();
        Assert.Equal(1, ActivePanel(game));
        game.showPanel("noSuchPanel");
        // An unknown name falls back to panel 0.
        Assert.Equal(0, ActivePanel(game));
    }

    [Fact]
    public void NextColourGivesEveryColourOncePerRound() {
        GameController game = Controller();
        for (int round = 0; round < 3; round++)
            Assert.Equal(3, new HashSet<Color> { game.getTheNextColor(), game.getTheNextColor(), game.getTheNextColor() }.Count);
    }

    [Fact]
    public void RemoveAdsAgainstTheUnpaidStoreAndAPaidOne() {
        // An empty paid list makes every purchase fail, as an unpaid store would.
        UnityPurchasing.paidByTest.Clear();
        GameController game = Controller();
        Add<AdRemover>();
        PlayerLoop.Step(0.02f);
        game.removeAds();
        Assert.True(game.toast.activeSelf);
        game.toast.SetActive(false);
        game.restoreIAP();
        // Both failed actions show a toast and leave the ads flag at 0.
        Assert.Equal((true, 0), (game.toast.activeSelf, PlayerPrefs.GetInt("ADSREMOVED", 0)));

        UnityPurchasing.paidByTest.Add(AdRemover.instance.removeAdsProductId);
        game.removeAds();
        // Clearing right after the purchase shows the result was saved rather than read from the
        // store again.
        UnityPurchasing.paidByTest.Clear();
        Assert.True(GameController.adsBought());
        Assert.Same(game.adsRemovedSprite, game.removeAdsButton.GetComponent<Image>().sprite);

        // A stored 2 reads as not bought, so the flag is not a plain non-zero check.
        PlayerPrefs.SetInt("ADSREMOVED", 2);
        Assert.False(GameController.adsBought());
        game.setRemoveAdsButtonImage();
        Assert.Same(game.removeAdsSprite, game.removeAdsButton.GetComponent<Image>().sprite);
    }

    [Fact]
    public void ToastShowsTheMessageThenHidesItself() {
        GameController game = Controller();
        game.showToast("Saved");
        Assert.Equal((true, "Saved"), (game.toast.activeSelf, game.toastMessage.text));
        Run(1.1f);
        Assert.False(game.toast.activeSelf);
    }

    [Fact]
    public void EdgesStandOnTheScreenBorders() {
        GameController game = Controller();
        // One frame lets Start place the edge objects.
        PlayerLoop.Step(0.02f);
        Assert.Equal(new[] { -2.5f, 2.5f, 5f, -5f }, new[] { game.getLeftEdge(), game.getRightEdge(), game.getTopEdge(), game.getBottomEdge() });
        Assert.Equal(new[] { -2.5f, 2.5f, 5f, -5f }, new[] { game.leftEdge.transform.position.x, game.rightEdge.transform.position.x,
            game.TopEdge.transform.position.y, game.bottomEdge.transform.position.y });
    }

    [Fact]
    public void SettingsPanelShowsAndHides() {
        GameController game = Controller();
        game.hideSettings();
        Assert.False(game.settingsPanel.activeSelf);
        game.showSettings();
        Assert.True(game.settingsPanel.activeSelf);
    }

    [Fact]
    public void LeaderboardSignsInAtStartThenReportsAndShowsScores() {
        GameController game = Controller();
        Add<LeaderboardIds>(l => l.androidLeaderdId = "levels");
        Add<Leaderboard>(l => { l.androidLeaderdIdForScore = "score"; l.iosLeaderbaordIdForScore = "ios"; });
        // Awake copies the serialized ids into static fields.
        Assert.Equal(("levels", "score"), (LeaderboardIds.staticLeaderboardId, Leaderboard.staticLeaderboardIdForScore));
        // Before sign-in, reporting a score posts nothing.
        Assert.DoesNotContain("Posted", Output(() => Leaderboard.reportScore(7, "score")));
        // The first frame signs in.
        Assert.Contains("signed in", Output(() => PlayerLoop.Step(0.02f)));
        Assert.Contains("Posted", Output(() => Leaderboard.reportScore(120, "score")));
        Assert.Contains("Leaderboard score: 120", Output(game.showLeaderboard));
    }

    [Fact]
    public void PillarFollowsTheCameraAndTakesTheLevelMaterial() {
        Camera camera = MainCamera(3);
        Material second = new Material();
        // Level 1 selects the second material, so the material index follows the level number.
        Add<PlatformMaterialHolder>(h => { h.levelNumber = 1; h.levelMaterials = new List<Material> { new Material(), second }; });
        MainPiller pillar = Add<MainPiller>(p => p.gameObject.AddComponent<MeshRenderer>());
        Run(0.2f);
        // The pillar sits one unit above the camera: at camera y 3 it is at 4.
        Assert.Equal((4f, second), (pillar.transform.position.y, pillar.GetComponent<MeshRenderer>().material));
        camera.transform.position = new Vector3(0, 7, -10);
        Run(0.12f);
        // After the camera moves to 7, the pillar follows to 8 within 0.12 s.
        Assert.Equal(8, pillar.transform.position.y);
    }

    [Fact]
    public void MuteTogglesAndSavesTheAudioStatus() {
        Sprite on = new Sprite(), off = new Sprite();
        // With no saved audio status, waking sets volume to 1 and the on sprite even though the
        // volume started at 0.
        AudioListener.volume = 0;
        MuteScript mute = Add<MuteScript>(m => { m.imageOnSprite = on; m.imageOffSprite = off; m.muteButtonImage = m.gameObject.AddComponent<Image>(); });
        Assert.Equal((1f, on), (AudioListener.volume, mute.muteButtonImage.sprite));
        mute.audioONOFF();
        Assert.Equal(("OFF", 0f, off), (PlayerPrefs.GetString("AudioStatus", ""), AudioListener.volume, mute.muteButtonImage.sprite));
        mute.audioONOFF();
        Assert.Equal(("ON", 1f, on), (PlayerPrefs.GetString("AudioStatus", ""), AudioListener.volume, mute.muteButtonImage.sprite));
    }

    [Fact]
    public void PooledObstacleTurnsOnAndSwingsEndlessly() {
        // The obstacle starts inactive with its collider off, as a pooled object would.
        Obstacle obstacle = Add<Obstacle>(o => o.gameObject.AddComponent<BoxCollider>().enabled = false);
        obstacle.gameObject.SetActive(false);
        List<GameObject> children = new List<GameObject>();
        for (int i = 0; i < 4; i++) {
            children.Add(new GameObject("part " + i));
            children[i].AddComponent<MeshRenderer>().enabled = false;
            children[i].transform.parent = obstacle.transform;
            children[i].SetActive(false);
        }
        // Only child 1 carries ObstacleEnabler.
        children[1].AddComponent<ObstacleEnabler>();
        obstacle.OnObjectSpawnedUsingPool();
        Assert.True(obstacle.gameObject.activeSelf && obstacle.GetComponent<BoxCollider>().enabled && children[0].activeSelf && children[1].activeSelf);
        // Children 2 and 3 get their renderers enabled; the test does not check their active
        // flags.
        Assert.True(children[2].GetComponent<MeshRenderer>().enabled && children[3].GetComponent<MeshRenderer>().enabled);

        obstacle.rotateRight();
        // rotateRight swings 30 degrees per second between 0 and 60, reversing at each end through
        // iTween's completion message.
        foreach (float angle in new float[] { 30, 60, 30, 0, 30, 60 }) {
            Run(1);
            Assert.Equal(angle, obstacle.transform.localEulerAngles.z, 2f);
        }
    }

    [Fact]
    public void StoreLinksOpenTheDeveloperPageAndTheListing() {
        Assert.Contains("developer?id=", Output(RateUs.MoreClick));
        Assert.Contains("details?id=", Output(RateUs.RateClick));
    }

    static MeshFilter Quad(Component component) {
        MeshFilter filter = component.gameObject.AddComponent<MeshFilter>();
        // The uv x values 0, 1, 0.25 and 1 give each vertex a different blend; for example, 0.25
        // yields a colour three quarters white.
        filter.mesh = new Mesh { vertices = new Vector3[4], uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0.25f, 1), new Vector2(1, 1) } };
        return filter;
    }

    [Fact]
    public void GradientsBlendByUAndFollowTheLevel() {
        Color top = new Color(1, 1, 1), bottom = new Color(0, 0, 0);
        Mesh mesh = Quad(Add<Gradiant>(g => { g.topColor = top; g.bottomColor = bottom; })).mesh;
        PlayerLoop.Step(0.02f);
        Assert.Equal(Array.ConvertAll(mesh.uv, uv => Color.Lerp(top, bottom, uv.x)), mesh.colors);

        Gradiant2 background = Add<Gradiant2>(g => {
            Quad(g);
            g.changeItLive = true;
            g.colorsList = new List<Gradiant2.GradiantColors> { new Gradiant2.GradiantColors { topColor = top, bottomColor = bottom },
                new Gradiant2.GradiantColors { topColor = Color.blue, bottomColor = Color.red } };
        });
        PlayerLoop.Step(0.02f);
        PlatformMaterialHolder holder = Add<PlatformMaterialHolder>();
        // At level 0, the first colour pair is applied to the vertices alternately as bottom, top,
        // bottom, top.
        Run(0.3f);
        Mesh quad = background.GetComponent<MeshFilter>().mesh;
        Assert.Equal(new[] { bottom, top, bottom, top }, quad.colors);
        holder.levelNumber = 1;
        Run(0.5f);
        // At level 1, the second pair's bottom (red) and top (blue) replace them.
        Assert.Equal(new[] { Color.red, Color.blue, Color.red, Color.blue }, quad.colors);
        holder.levelNumber = 2;
        // Level 2 has no colour pair, so the call throws.
        Assert.Throws<ArgumentOutOfRangeException>(background.changeBackgroundColor);
    }

    static List<float> ModifiedX(bl_TextSpace effect, VertexHelper helper) {
        effect.ModifyMesh(helper);
        List<UIVertex> verts = new List<UIVertex>();
        // The modified stream is read back so only x positions are compared.
        helper.GetUIVertexStream(verts);
        return verts.ConvertAll(v => v.position.x);
    }

    [Fact]
    public void LetterSpacingShiftsEachLetterByLine() {
        VertexHelper helper = new VertexHelper();
        // Eight quads of six vertices each, all at the origin, so any nonzero x comes from the
        // effect.
        helper.AddUIVertexTriangleStream(new List<UIVertex>(new UIVertex[6 * 8]));
        List<float> unchanged = null;
        // Without a Text, the effect prints a warning and leaves every x at 0.
        Assert.Contains("Warning", Output(() => unchanged = ModifiedX(Add<bl_TextSpace>(), helper)));
        Assert.All(unchanged, x => Assert.Equal(0, x));

        Text text = Add<Text>(t => { t.text = "abc\nde\nf"; t.fontSize = 40; t.alignment = TextAnchor.MiddleCenter; });
        text.gameObject.AddComponent<bl_TextSpace>().spacing = 10;
        List<float> shifted = ModifiedX(text.GetComponent<bl_TextSpace>(), helper);
        // One value per character, including the two newlines: letters sit 4 apart centred on
        // their line, so three letters give -4, 0, 4, two give -2, 2 and one gives 0, while the
        // newline quads stay at 0.
        float[] expected = { -4, 0, 4, 0, -2, 2, 0, 0 };
        // i / 6 maps each vertex to its quad.
        for (int i = 0; i < shifted.Count; i++) Assert.Equal(expected[i / 6], shifted[i]);
    }
}
