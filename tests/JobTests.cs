/*
 * Drives the game from its opening scenes by typed user commands and checks the objects, labels,
 * saved prefs and printed lines that result. Each test first calls Begin, which resets PlayerPrefs
 * to a chosen save, points Console output at a fresh writer and starts one scene. Do then feeds
 * commands such as wait, click, key and tap through Program.Run. Find, Label and Collider look
 * objects up by name, and Answer clicks the blocks of the current sub-level. The log writer and
 * PlayerPrefs are static and shared by every test, so tests must not run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job run through the example's scenes with the commands a user types.</summary>
public class JobTests
{
    /// <summary>
    /// Holds everything printed since the last Begin; tests search it for lines such as the ad and
    /// leaderboard messages.
    /// </summary>
    static StringWriter log;

    /// <summary>
    /// Each grades[i] is saved as classicGrade{i}. For example, Begin("UserLogin", 2, 1, 3) saves
    /// nextChallengeStageIndex 2, classicGrade0 1 and classicGrade1 3.
    /// </summary>
    static void Begin(string scene, int nextChallenge = 0, params int[] grades)
    {
        // Clearing first keeps keys saved by an earlier test out of this one, since the table is
        // static.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("nextChallengeStageIndex", nextChallenge);
        for (int i = 0; i < grades.Length; i++)
            PlayerPrefs.SetInt("classicGrade" + i, grades[i]);
        log = new StringWriter();
        // Redirecting output before Program.Start means lines printed while the scene starts are
        // captured too.
        Console.SetOut(log);
        Program.Start(scene);
    }

    static string Do(params string[] commands)
    {
        // Returns the text of each command's result joined in order, so a test can look for a
        // reply such as "did nothing".
        return string.Concat(commands.Select(Program.Run));
    }

    /// <summary>
    /// n chooses among objects with the same name, 1 being the default.
    /// </summary>
    static GameObject Find(string name, int n = 1) { return Program.Find(name, n); }

    static string Label(string name, int n = 1) { return Find(name, n).GetComponent<UILabel>().text; }

    static bool Collider(string name) { return Find(name).GetComponent<BoxCollider>().enabled; }

    /// <summary>
    /// A right answer clicks every block of resultOrder in order. A wrong one clicks a single
    /// block, (answer[0] + 1) % 4. For answer[0] = 3 that is Block0, and for answer[0] = 1 it is
    /// Block2. For block numbers 0 to 3 this differs from the first expected block.
    /// </summary>
    static void Answer(bool right = true)
    {
        var answer = StageManager.Instance.SubLevelSetting.resultOrder;
        if (!right)
            Do("click Block" + (answer[0] + 1) % 4);
        else
            foreach (int block in answer)
                Do("click Block" + block);
    }

    /// <summary>
    /// Saves 1 as the next challenge stage, goes from the login screen to the classic stage list,
    /// presses the given stage button, then waits 4.5 seconds before the caller answers.
    /// </summary>
    static void StartClassicStage(int button)
    {
        Begin("UserLogin", 1);
        Do("wait 0.1", "click PlayButton", "click ClassicButton", "click StageButton#" + button, "wait 4.5");
    }

    [Fact]
    public void SplashLeadsThroughLoginToTheMenuWithTheSaveLoaded()
    {
        Begin("Splash", 2);
        // After 3 seconds the splash is still up; after 5.5 seconds in all, the menu is shown with
        // the saved value 2 loaded.
        Do("wait 3");
        Assert.NotNull(Find("Splash"));
        Do("wait 2.5");
        Assert.NotNull(Find("GameMenu"));
        Assert.Equal(2, DataManager.Instance.nextChallengeStageIndex);
        Assert.Null(Find("Loading"));
    }

    [Fact]
    public void EscapeStepsBackThroughTheMenusAndQuitsFromTheTop()
    {
        Begin("UserLogin");
        Do("wait 0.1", "click PlayButton", "click ClassicButton");
        Assert.NotNull(Find("StageSelect"));
        Do("key Escape");
        Assert.NotNull(Find("ModeSelect"));
        // Escape from the mode list returns to the menu. Opening options and pressing Escape
        // closes them again without quitting.
        Do("key Escape", "click OptionButton", "key Escape");
        Assert.NotNull(Find("GameMenu"));
        Assert.Null(Find("BlackSource"));
        Assert.False(Engine.QuitRequested);
        Do("key Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TutorialPagesGoForwardBackAndOut()
    {
        Begin("UserLogin");
        Do("wait 0.1", "click TutorialButton");
        Assert.Equal("Tutorial1", Find("TutorialPage").GetComponent<UISprite>().spriteName);
        // The pages go Tutorial1, Tutorial2, Tutorial3 and back to Tutorial2. Two more Prev clicks
        // reach Tutorial1 and then leave the tutorial.
        Do("click NextButton", "click NextButton", "click PrevButton");
        Assert.Equal("Tutorial2", Find("TutorialPage").GetComponent<UISprite>().spriteName);
        Do("click PrevButton", "click PrevButton");
        Assert.Null(Find("Tutorial"));
        Assert.NotNull(Find("GameMenu"));
    }

    [Fact]
    public void StageSelectShowsGradedUnlockedAndLockedStagesFromTheSave()
    {
        // With the next stage at 2 and grades 1 and 3, stages 1 and 2 show grade icons. Stage 3 is
        // open but has no grade icon, and from stage 4 on only locked entries appear.
        Begin("UserLogin", 2, 1, 3);
        Do("wait 0.1", "click PlayButton", "click ClassicButton");
        Assert.Equal("10-2gradeB", Find("GradeIcon", 1).GetComponent<UISprite>().spriteName);
        Assert.Equal("10-2gradeD", Find("GradeIcon", 2).GetComponent<UISprite>().spriteName);
        Assert.False(Find("GradeIcon", 3).GetComponent<UISprite>().enabled);
        Assert.Equal("3", Find("Label", 3).GetComponent<UILabel>().text);
        Assert.Null(Find("StageButton", 4));
        Assert.NotNull(Find("LockStage", 17));
    }

    [Fact]
    public void AClassicStagePassedUnlocksTheNextAndAFailureHidesIt()
    {
        StartClassicStage(2);
        Assert.Equal("2", Label("StageLabel"));
        Answer();
        Assert.Equal("A", Label("GradeLabel"));
        Assert.NotNull(Find("NextStageButton"));
        // StartClassicStage saved 1, so passing stage 2 raised the saved value to 2. The later
        // failure on stage 3 leaves it at 2.
        Assert.Equal(2, PlayerPrefs.GetInt("nextChallengeStageIndex"));

        Do("click NextStageButton", "wait 5");
        Assert.Equal("3", Label("StageLabel"));
        Answer(false);
        Assert.Equal("Fail", Label("GradeLabel"));
        Assert.Null(Find("NextStageButton"));
        Assert.Equal(2, DataManager.Instance.nextChallengeStageIndex);
    }

    [Fact]
    public void ASurvivalRoundPassedScoresAndGoesOnAndAFailureEndsIt()
    {
        Begin("UserLogin");
        Do("wait 0.1", "click PlayButton", "click SurvivalButton", "wait 5");
        Answer();
        // The score is read right after the passing answer. The round goes on without a result
        // popup, and 1.1 seconds later the input order has been emptied.
        int score = GradeManager.Instance.CalculateSurvivalModeGrade();
        Assert.True(score > 0);
        Assert.Null(Find("ResultPopup"));
        Do("wait 1.1");
        Assert.Empty(StageManager.Instance.inputOrder);
        Do("wait 5");
        Answer(false);
        // The failed round shows the score of the passed round, and the leaderboard then lists
        // just that one score.
        Assert.Equal(score.ToString(), Label("GradeLabel"));
        Do("click RankButton");
        Assert.Contains("[Leaderboard survival-board: " + score + "]", log.ToString());
    }

    [Fact]
    public void TestModePlaysTheChosenPatternAndLength()
    {
        Begin("PlayScene");
        // Reverse and Length are chosen before playing, giving a five-block order that is the
        // place order reversed and the 6-6Reverse mission icon.
        Do("wait 0.1", "click ReverseButton", "click LengthButton", "click PlayButton", "wait 4");
        var setting = StageManager.Instance.SubLevelSetting;
        Assert.Equal(5, setting.resultOrder.Count);
        Assert.Equal(Enumerable.Reverse(setting.placeOrder), setting.resultOrder);
        Assert.Equal("6-6Reverse", Find("Mission0").GetComponent<UISprite>().spriteName);
        Answer();
        Assert.NotNull(Find("PassPopup"));
    }

    [Fact]
    public void PauseFreezesTheGameUntilResumed()
    {
        Begin("PlayScene");
        Do("wait 0.1", "click PauseButton");
        Assert.NotNull(Find("PausePopup"));
        // Time stops while the pause popup is open. Escape or Resume closes it, and Resume brings
        // the scale back to 1.
        Assert.Equal(0f, Time.timeScale);
        Do("key Escape");
        Assert.Null(Find("PausePopup"));
        Do("click PauseButton", "click ResumeButton");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void OptionsTurnTheMenuOffAndShowCreditsAndTheLogoutDialog()
    {
        Begin("UserLogin");
        Do("wait 0.1", "click OptionButton");
        // With the options open, the menu's play button gives no action.
        Assert.Contains("did nothing", Do("click PlayButton"));
        Do("click CreditButton");
        Assert.NotNull(Find("CreditImage"));
        Do("click CreditImage", "click LogoutButton");
        Assert.Null(Find("CreditImage"));
        Assert.NotNull(Find("LogoutText"));
        Do("click LogoutNoButton");
        Assert.Null(Find("LogoutText"));
        Do("click PlayBackground");
        Assert.Null(Find("BlackSource"));
        // Closing the options by clicking the background turns the menu buttons' colliders back
        // on.
        Assert.True(Collider("PlayButton") && Collider("OptionButton"));

        Do("click PlayButton", "click ClassicButton", "click StageOptionButton");
        // The stage list's options turn off its tutorial button's collider until Escape closes
        // them, which leaves the stage list in place.
        Assert.False(Collider("StageTutorialButton"));
        Do("key Escape");
        Assert.True(Collider("StageTutorialButton"));
        Assert.NotNull(Find("StageSelect"));
    }

    [Fact]
    public void TheSoundSliderSetsTheVolume()
    {
        Begin("UserLogin");
        Do("wait 0.1", "click OptionButton", "click SoundSlider 0.25");
        Assert.Equal(0.25f, Find("GameManager").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void AnAdShowsOnTheResultOnceTheTimerHasRunOut()
    {
        StartClassicStage(1);
        Answer();
        // The first result shows no ad. After a restart and 31 seconds more, the next result does.
        Assert.DoesNotContain("[Ad ad-unit shows", log.ToString());
        Do("click RestartButton", "wait 31");
        Answer();
        Assert.Contains("[Ad ad-unit shows", log.ToString());
    }

    [Fact]
    public void TheLogoLeadsToTheLoginSceneAndTheStartScene()
    {
        Begin("Logo");
        Do("tap", "wait 0.1");
        Assert.NotNull(Find("LoginButton"));
        Do("click LoginButton", "wait 0.1");
        Assert.NotNull(Find("GameMenu"));
    }

    [Fact]
    public void TheInventoryEquipsItemsAndSlotsTakeAndGiveThem()
    {
        Begin("Inventory");
        Do("wait 0.1");
        Assert.Equal(new[] { "Sword", "", "Armor" }, new[] { Label("Label", 1), Label("Label", 2), Label("Label", 3) });
        Assert.Contains("Can't resolve the item ID of 7", log.ToString());
        // Clicking the weapon slot takes the sword, and clicking the shield slot leaves both
        // empty. Clicking the weapon slot again shows Sword there, so the sword was still held.
        Do("click WeaponSlot", "click ShieldSlot", "wait 0.1");
        Assert.Equal("", Label("Label", 1) + Label("Label", 2));
        Do("click WeaponSlot", "wait 0.1");
        Assert.Equal("Sword", Label("Label", 1));
        string before = log.ToString();
        // Only the text printed after this click is searched, so the earlier equip lines can't
        // satisfy the check.
        Do("click RandomButton");
        Assert.Contains("Equipped", log.ToString().Substring(before.Length));
    }

    [Fact]
    public void ASurvivalRoundsPlayLogReachesTheServer()
    {
        // Binding port 0 lets the system pick a free port. The probe is stopped so the
        // HttpListener can take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add(url);
        server.Start();
        Begin("UserLogin");
        Do("wait 0.1", "click PlayButton", "click SurvivalButton", "wait 5");
        // The URL is set once the round has started and before it is answered.
        NetworkManager.Instance.serverUrl = url;
        var setting = StageManager.Instance.SubLevelSetting;
        // Adds 1 << index for each shown mission icon's index in GameConfig.MISSION_ICONS. For
        // example, icons at indexes 0 and 2 give 5.
        int patterns = Enumerable.Range(0, 5).Where(i => Find("Mission" + i) != null)
            .Sum(i => 1 << Array.IndexOf(GameConfig.MISSION_ICONS, Find("Mission" + i).GetComponent<UISprite>().spriteName));
        // Joins the block numbers, so an order of 2, 0, 3 gives "203".
        string combination = string.Concat(setting.resultOrder);
        Answer();

        var received = server.GetContextAsync();
        Assert.True(received.Wait(10000));
        Assert.Equal("/loglog.php", received.Result.Request.Url.AbsolutePath);
        // Splits the posted body on & and then =, and URL-decodes each value.
        var form = new StreamReader(received.Result.Request.InputStream).ReadToEnd().Split('&')
            .Select(field => field.Split('=')).ToDictionary(field => field[0], field => WebUtility.UrlDecode(field[1]));
        received.Result.Response.Close();
        server.Stop();
        Assert.Equal(combination, form["orderCombination"]);
        Assert.Equal(setting.length.ToString(), form["orderLength"]);
        Assert.Equal(patterns.ToString(), form["patterns"]);
        // The play time is parsed with the invariant culture so a decimal point reads the same
        // whatever the machine's culture.
        Assert.InRange(float.Parse(form["playTime"], System.Globalization.CultureInfo.InvariantCulture), 0.01f, 4);
        Assert.Equal("1", form["successOrNot"]);
    }
}
