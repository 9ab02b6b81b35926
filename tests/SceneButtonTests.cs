/*
 * Checks the scene's buttons and timed loaders through frames. Each waits half a second of game
 * time (AutoLoad three seconds) before it loads a scene or opens a URL. Ads shows an interstitial
 * on the fifth press. The constructor's frame runs every Start, and loadedScene holds
 * GameControl's first-launch Info until a loader acts.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneButtonTests : SceneTest
{
    readonly GameScene scene;

    public SceneButtonTests()
    {
        scene = GameScene.Build();
        Engine.Frame(0f);
    }

    [Fact]
    public void EveryFifthPressShowsTheLoadedAd()
    {
        for (int press = 1; press <= 4; press++)
        {
            scene.ads.ShowInterstitialAd();
            Assert.Equal(press, GameControl.control.adCounter);
        }
        // The four presses each queued a half-second wait, so at 0.4 s nothing has loaded yet.
        Engine.Frame(0.4f);
        Assert.Equal("Info", SceneManager.loadedScene);
        Engine.Frame(0.1f);
        Assert.Equal("Game", SceneManager.loadedScene);

        // The fifth press shows the loaded ad, which the stub counts, and the counter goes back to
        // 0.
        scene.ads.ShowInterstitialAd();
        Engine.Frame(0.5f);
        Assert.Equal(1, InterstitialAd.timesShown);
        Assert.Equal(0, GameControl.control.adCounter);

        // The shown ad was closed and destroyed, and nothing new is loaded.
        GameControl.control.adCounter = 4;
        scene.ads.sceneToLoad = "Menu";
        // No ad is shown this time: the count of shown ads stays 1 and the counter stays 4, while
        // the scene still loads.
        scene.ads.ShowInterstitialAd();
        Engine.Frame(0.5f);
        Assert.Equal("Menu", SceneManager.loadedScene);
        Assert.Equal(1, InterstitialAd.timesShown);
        Assert.Equal(4, GameControl.control.adCounter);
    }

    [Fact]
    public void GameLoadSceneShowsItsLoadingScreenThenLoads()
    {
        // The loading screen shows at once, before any frame runs.
        scene.gameLoadScene.SceneToLoad();

        Assert.True(scene.gameLoadScene.loadingScreen.activeSelf);
        Engine.Frame(0.4f);
        Assert.Equal("Info", SceneManager.loadedScene);
        Engine.Frame(0.1f);
        Assert.Equal("Game", SceneManager.loadedScene);
    }

    [Fact]
    public void AutoLoadLoadsAfterItsTime()
    {
        // The constructor's frame was at time 0, so 2.9 s falls just short of AutoLoad's three
        // seconds.
        Engine.Frame(2.9f);
        Assert.Equal("Info", SceneManager.loadedScene);
        Engine.Frame(0.1f);
        Assert.Equal("Menu", SceneManager.loadedScene);
    }

    [Fact]
    public void DeveloperPageOpensItsUrlAfterHalfASecond()
    {
        scene.developerPage.GoToDevPage();

        Engine.Frame(0.4f);
        Assert.Null(Application.openedURL);
        Engine.Frame(0.1f);
        Assert.Equal("https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Application.openedURL);
    }

    [Fact]
    public void CameraClampFitsTheSizeToTheAspect()
    {
        // Checked to four decimals, starting from the size 5 and aspect 1.6 set in GameScene.
        Assert.Equal(6.40625f, scene.camera.orthographicSize, 4);
    }

    [Fact]
    public void DestroySelfDeactivatesItsObject()
    {
        // The panel is hidden through activeSelf, which the example prints as the panel's state.
        scene.destroySelf.Destroy();

        Assert.False(scene.destroySelf.gameObject.activeSelf);
    }
}
