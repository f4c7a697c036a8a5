/*
 * Drives the game through whole player jobs and checks what each one leaves behind. Each test
 * starts with Scenes.Boot or Open, then moves time on with Player.Wait before it checks anything.
 * It checks three things: the active scene name, the saved level in PlayerPrefs, and the Java call
 * names collected in AndroidJavaObject.calls. PlayerPrefs and that call list carry over between
 * steps, so tests set or clear them just before the step they judge. Tests that change the
 * platform, the UI culture or the static ad events put them back in a finally block.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// the engine's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// one test a job, through the example's scenes on the booted engine stand-in
public class JobTests
{
    internal static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Reads 1 while no level has been saved, so a fresh boot counts as being on level one.
    /// </summary>
    static int Progress => PlayerPrefs.GetInt("LEVEL - ", 1);
    /// <summary>
    /// The call list is cleared only where a test clears it, so a call made by an earlier step also
    /// makes this true.
    /// </summary>
    static bool Called(string method) => AndroidJavaObject.calls.Contains(method);

    // a fresh boot, then level n opened as the level select opens it
    internal static void Open(int level)
    {
        Scenes.Boot();
        Player.Wait(0.1f);
        // The scene at build index level + 1 is the one the tests expect to be named after the
        // level. For example, Open(5) loads index 6, which the tests check as scene "5".
        SceneManager.LoadScene(level + 1);
        Player.Wait(1);
    }

    [Fact]
    public void BootEndsOnMenuWithInitsManagersKeptOnceEach()
    {
        Scenes.Boot();
        Player.Wait(0.1f);
        // Reads the four singleton instances again each time it is called, so the sets taken
        // before and after a second init can be compared object by object.
        Object[] Managers() => new Object[] { BdLianYun.instance, AdmobInterface.instance, Xmad.instance, AudioManager.instance };
        var kept = Managers();
        Assert.Equal("MENU", Scene);
        Assert.True(Called("Init"));
        // Running the init again must not leave the menu or replace any manager. The loop below
        // uses Unity's bool test on g to skip destroyed objects, then requires exactly one live
        // object with each manager's name.
        BdLianYun.InitSeccen();
        Player.Wait(0.1f);
        Assert.Equal("MENU", Scene);
        Assert.Equal(kept, Managers());
        foreach (var manager in kept) Assert.Single(Engine.objects, g => g && g.name == manager.name);

        // off Android there is no Java side: the boot still ends on the menu
        Application.platform = RuntimePlatform.IPhonePlayer;
        // The platform is put back to Android in finally, so later tests run as Android even when
        // an assertion here fails.
        try
        {
            Scenes.Boot();
            Player.Wait(0.1f);
            Assert.Equal("MENU", Scene);
        }
        finally
        {
            Application.platform = RuntimePlatform.Android;
        }
    }

    [Fact]
    public void MenuStartsLevelOneWithTheBannerAndBgOpensTheSavedLevel()
    {
        Scenes.Boot();
        Player.Wait(0.1f);
        // Cleared so that the Banner call can only come from starting level one, not from the
        // boot.
        AndroidJavaObject.calls.Clear();
        Object.FindObjectOfType<Menu>().loadnextlevel();
        Player.Wait(0.1f);
        Assert.Equal("1", Scene);
        Assert.True(Called("Banner"));

        SceneManager.LoadScene("MENU");
        Player.Wait(0.1f);
        // With the saved level at 3, the start screen goes straight to scene "3" rather than to
        // level one.
        PlayerPrefs.SetInt("LEVEL - ", 3);
        Object.FindObjectOfType<BG>().Startscne();
        Player.Wait(0.1f);
        Assert.Equal("3", Scene);
    }

    [Fact]
    public void LevelPlayedToTheWinByTaps()
    {
        Open(1);
        GameUI.instance.TapToPlay();
        // Each pair is (pole to take a ring from, pole to drop it on). Moving pole 1 to 2, then
        // pole 3 to 1, wins level one, and gameStop stays false until that win.
        foreach (var (from, to) in new[] { (1, 2), (3, 1) })
        {
            Assert.False(GameManager.Instance.gameStop);
            Player.Tap(Player.Ring(from));
            Player.Tap(Player.Pole(to));
            Player.Wait(1);
        }
        var ui = Object.FindObjectOfType<UIManager>();
        Assert.True(ui.LC.activeSelf);
        Assert.True(ui.Next.activeSelf);
        Assert.False(ui.InGame.activeSelf);
        Assert.True(AudioManager.instance.audioSource.isPlaying);
        Assert.True(GameManager.Instance.gameStop);
    }

    [Fact]
    public void NextButtonSavesTheProgressAndShowsAnInterstitialEveryThirdCompletion()
    {
        Open(1);
        // Three presses take levels 1 to 2, 2 to 3 and 3 to 4, saving 2, 3 and 4 in turn. No
        // interstitial may appear before a press, and one must be recorded after the third.
        for (int level = 1; level <= 3; level++)
        {
            Assert.False(Called("Show_V_inters"));
            LevelComplete.instance.NextButton();
            Player.Wait(0.1f);
            Assert.Equal((level + 1).ToString(), Scene);
            Assert.Equal(level + 1, Progress);
        }
        Assert.True(Called("Show_V_inters"));

        // a replayed level passed to the last one: the saved level stays the furthest, and the start screen opens it
        PlayerPrefs.SetInt("LEVEL - ", 99);
        SceneManager.LoadScene("96");
        Player.Wait(0.1f);
        for (int level = 96; level <= 99; level++)
        {
            LevelComplete.instance.NextButton();
            Player.Wait(0.1f);
        }
        Assert.Equal("MENU", Scene);
        Assert.Equal(99, Progress);
        Object.FindObjectOfType<BG>().Startscne();
        Player.Wait(0.1f);
        Assert.Equal("99", Scene);
    }

    [Fact]
    public void SkipOpensTheNextLevelOnlyOnceTheAdSdkSaysTheVideoWasWatched()
    {
        Open(1);
        GameUI.instance.TapToPlay();
        Player.Wait(0.1f);
        // The skip asks for a rewarded video, and the scene stays "1" until the TestBackCall
        // message reaches the Xmad object. Only then does it open "2" and save 2.
        Object.FindObjectOfType<InGame>().Skipfunction();
        Player.Wait(1);
        Assert.True(Called("Show_V_Reward"));
        Assert.Equal("1", Scene);
        Xmad.instance.gameObject.SendMessage("TestBackCall");
        Player.Wait(0.1f);
        Assert.Equal("2", Scene);
        Assert.Equal(2, Progress);

        // a replayed level skipped: the saved level stays the furthest
        PlayerPrefs.SetInt("LEVEL - ", 5);
        Object.FindObjectOfType<InGame>().Skipfunction();
        Xmad.instance.gameObject.SendMessage("TestBackCall");
        Player.Wait(0.1f);
        Assert.Equal("3", Scene);
        Assert.Equal(5, Progress);
    }

    [Fact]
    public void LevelSelectOpensTheButtonsUpToTheProgress()
    {
        Scenes.Boot();
        Player.Wait(0.1f);
        // With the saved level at 3, only the first three of the 100 buttons are interactable.
        // Locked button index 3 does nothing, and index 1 opens scene "2", so index i opens level
        // i + 1.
        PlayerPrefs.SetInt("LEVEL - ", 3);
        SceneManager.LoadScene("LevelSelect");
        Player.Wait(0.1f);
        var buttons = Object.FindObjectOfType<LevelManager>().transform.Cast<Transform>().Select(t => t.GetComponent<Button>()).ToList();
        Assert.Equal(100, buttons.Count);
        Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, 100).Where(i => buttons[i].interactable));
        buttons[3].Click();
        Player.Wait(0.1f);
        Assert.Equal("LevelSelect", Scene);
        buttons[1].Click();
        Player.Wait(0.1f);
        Assert.Equal("2", Scene);
    }

    [Theory]
    [InlineData("zh-CN", "选择关卡")]
    [InlineData("en-US", "SELECT LEVEL")]
    public void LevelSelectTitleIsChineseOnlyUnderAChineseCulture(string culture, string title)
    {
        // The UI culture is saved here and restored in finally, so the next case and the other
        // tests see the old culture.
        var before = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try
        {
            Scenes.Boot();
            Player.Wait(0.1f);
            SceneManager.LoadScene("LevelSelect");
            Player.Wait(0.1f);
            Assert.Equal(title, Object.FindObjectOfType<LevelSelect1>().GetComponent<Text>().text);
        }
        finally
        {
            CultureInfo.CurrentUICulture = before;
        }
    }

    [Fact]
    public void BackKeyShowsTheToastAndQuitsOnlyOnASecondPressWithinOneAndAHalfSeconds()
    {
        Scenes.Boot();
        Player.Wait(0.1f);
        // Timeline: press at 0 s shows a toast. The press at 2 s is past the 1.5 s window, so it
        // shows a second toast and does not quit. The press at 3 s comes 1 s after the last one,
        // inside the window, and quits.
        Player.Back();
        Player.Wait(2);
        Player.Back();
        Assert.Equal(2, AndroidJavaObject.calls.Count(c => c == "makeToast"));
        Assert.False(Engine.quit);
        Player.Wait(1);
        Player.Back();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GameUiPanelsAndLevelLoads()
    {
        Open(1);
        var gameUI = GameUI.instance;
        Assert.True(gameUI.menu.activeSelf);
        gameUI.TapToPlay();
        Assert.False(gameUI.menu.activeSelf);
        Assert.True(gameUI.ingame.activeSelf);

        // Restart reloads the level, so GameUI.instance becomes a new object and its menu panel
        // starts hidden. Retry reloads it again and the scene stays "1".
        gameUI.Restart();
        Player.Wait(0.1f);
        Assert.NotEqual(gameUI, GameUI.instance);
        Assert.False(GameUI.instance.menu.activeSelf);
        gameUI = GameUI.instance;
        gameUI.Retry();
        Player.Wait(0.1f);
        Assert.NotEqual(gameUI, GameUI.instance);
        Assert.Equal("1", Scene);

        // From level 40, Next goes back round to scene "1".
        SceneManager.LoadScene("40");
        Player.Wait(0.1f);
        GameUI.instance.Next();
        Player.Wait(0.1f);
        Assert.Equal("1", Scene);

        // Cleared so that the interstitial check below can only pass from the LevelFailed call
        // itself.
        AndroidJavaObject.calls.Clear();
        GameUI.instance.LevelFailed();
        Assert.True(GameUI.instance.levelfail.activeSelf);
        Assert.False(GameUI.instance.levelcomplete.activeSelf);
        Assert.False(GameUI.instance.ingame.activeSelf);
        Assert.True(Called("Show_V_inters"));
    }

    [Fact]
    public void InGameReplaysWithAnInterstitialAndShowsOneEveryThirdFailure()
    {
        Open(2);
        var manager = GameManager.Instance;
        // Replay reloads scene "2" with a new GameManager and shows an interstitial at once.
        Object.FindObjectOfType<UIManager>().InGame.GetComponent<InGame>().ReplayButton();
        Player.Wait(0.1f);
        Assert.Equal("2", Scene);
        Assert.NotEqual(manager, GameManager.Instance);
        Assert.True(Called("Show_V_inters"));

        AndroidJavaObject.calls.Clear();
        var inGame = Object.FindObjectOfType<UIManager>().InGame.GetComponent<InGame>();
        // After the list is cleared, the first two failures show no interstitial and the third one
        // does.
        for (int failure = 1; failure <= 3; failure++)
        {
            Assert.False(Called("Show_V_inters"));
            inGame.levelfail_ads();
        }
        Assert.True(Called("Show_V_inters"));
    }

    [Fact]
    public void CanvasManagerRetriesAndOpensTheNextLevel()
    {
        Open(5);
        var manager = GameManager.Instance;
        // The canvas manager's retry reloads level 5 with a new GameManager, and its next opens
        // "6".
        Object.FindObjectOfType<canvasmanager>().RetryLevel();
        Player.Wait(0.1f);
        Assert.Equal("5", Scene);
        Assert.NotEqual(manager, GameManager.Instance);
        Object.FindObjectOfType<canvasmanager>().NextLevel();
        Player.Wait(0.1f);
        Assert.Equal("6", Scene);
    }

    [Fact]
    public void IosBridgeOffIPhonePassesTheVideoEventsOn()
    {
        Scenes.Boot();
        Player.Wait(0.1f);
        // The DKListener events are static, so the local handlers are removed in finally to keep
        // them out of later tests.
        int ready = 0;
        var codes = new List<int>();
        DKListener.VideoAdsReadyHandler onReady = () => ready++;
        DKListener.VideoAdsCompletedHandler onCompleted = code => codes.Add(code);
        DKListener.VideoAdsReadyEvent += onReady;
        DKListener.VideoAdsCompletedEvent += AdmobInterface.instance.reward;
        DKListener.VideoAdsCompletedEvent += onCompleted;
        try
        {
            // Two Show calls raise the ready event once and pass the completed code 0 twice. The
            // message then carries "7" through as 7, giving 0, 0, 7.
            DKVideoAds.Show();
            DKVideoAds.Show();
            Assert.Equal(1, ready);
            GameObject.Find("DKUnityToIOSFunction").SendMessage("OnVideoAdsCompleted", "7");
            Assert.Equal(new[] { 0, 0, 7 }, codes);
        }
        finally
        {
            DKListener.VideoAdsReadyEvent -= onReady;
            DKListener.VideoAdsCompletedEvent -= onCompleted;
        }
    }
}
