/*
 * The story and its stages are played through player commands: Begin places five objects, opens
 * the stage panel and taps the first stage; Pick touches the screen and confirms an object with
 * its go and head sprites; Win then taps Next on the win panel. Save builds save JSON for level s1
 * so a test can start mid-game. The tests check text, colours and buttons on screen, the saved
 * progress, and the logged scenes, sounds and ads.
 */
using System.Globalization;
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests
{
    /// <summary>
    /// Picks object 11 with the s1_key and 1004 sprites and shows the screen; it begins with a
    /// comma so it can follow a touch command.
    /// </summary>
    const string Key = ",fsm ExChangeItem 11 go/s1_key head/1004,screen";
    /// <summary>
    /// Objects 11, 12 and 13 are the ones picked in s1's stages, 21 and 22 in s2's, each at its x y
    /// position.
    /// </summary>
    const string Objects = "object 11 1 2,object 12 -1 -2,object 13 2 -4,object 21 0 3,object 22 -2 1";

    static string Save(int energy, int type, int sayId)
    {
        return "{\"Energy\":" + energy + ",\"Levels\":{\"s1\":{\"ID\":\"s1\",\"Type\":" + type + ",\"SayId\":" + sayId + "}}}";
    }

    static string Run(string commands)
    {
        // Commands are split on commas, so no single command can hold one.
        return Game.Run(commands.Split(','));
    }

    static string Begin(string json = null)
    {
        string save = json == null ? Game.Start() : Game.StartOn(json);
        // Every test that begins here starts on stage 1 of s1 with all five objects in place and
        // the story shown.
        Run(Objects + ",fsm ExChacterInit,click StagePanel/Box/Stage1");
        return save;
    }

    // "X Y ID IMAGE HEAD": touch X Y, pick object ID with its go and head sprites, confirm.
    static string Pick(string pick)
    {
        string[] p = pick.Split(' ');
        return Run("touch " + p[0] + " " + p[1] + ",fsm ExChangeItem " + p[2] + " go/" + p[3] + " head/" + p[4] + ",click ChangePanel/OkBtn,screen");
    }

    static string Win(string pick)
    {
        // The screen after the pick is dropped; Win returns the screen after Next.
        Pick(pick);
        return Run("click GameWinPanel/NextBtn,screen");
    }

    static void ToChapter2()
    {
        Begin();
        Win("460 840 11 s1_key 1004");
        Win("260 440 12 s1_lamp 904");
        Win("560 240 13 s1_door 905");
    }

    static bool Colour(Color colour)
    {
        // Compares StoryText's colour with Color equality, so the colour must match exactly.
        return GameObject.Find("StoryPanel/StoryText").GetComponent<Text>().color == colour;
    }

    [Fact]
    public void TheStagePanelOpensStagesUpToTheSavedProgress_ATapOnAnOpenOneStartsItsStory()
    {
        // Type 1 with SayId 102 opens stages up to the second: Stage3 is locked and a tap on it
        // finds no button; with Type 2 below, all three open.
        Game.StartOn(Save(10, 1, 102));
        string screen = Run("fsm ExChacterInit,screen");
        Assert.Contains("button StagePanel/Box/Stage2\n", screen);
        Assert.Contains("button StagePanel/Box/Stage3 (locked)", screen);
        Assert.Contains("Stage3/Lock: lock", screen);
        Assert.Contains("no button to tap", Run("click StagePanel/Box/Stage3"));
        screen = Run("click StagePanel/Box/Stage2,screen");
        Assert.DoesNotContain("[StagePanel]", screen);
        Assert.Contains("StoryText: The door opens onto a dark hallway.", screen);
        // Stage 2's right object is 12.
        Assert.Equal(12, WordTGameCtrl.SP.GetCurWinID);

        Game.StartOn(Save(10, 2, 0));
        Assert.Contains("button StagePanel/Box/Stage3\n", Run("fsm ExChacterInit,screen"));
    }

    [Fact]
    public void TheStoryShowsItsLinesInTheSystemLanguageAndColour_NextAndPreStepThroughTheGroups()
    {
        // The UI culture is put back in finally so later tests don't run in zh-CN, even when an
        // assert fails.
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
            Begin();
            string screen = Run("screen");
            Assert.Contains("StoryText: 夜里，小林被关在一间旧书房。", screen);
            // The first line of a group shows no PreBtn; Next within a group brings PreBtn and the
            // group's colour, and Pre steps back.
            Assert.DoesNotContain("PreBtn", screen);
            Assert.True(Colour(Color.black));
            screen = Run("click StoryPanel/NextBtn,screen");
            Assert.Contains("StoryText: 门锁着，她需要找到钥匙。", screen);
            Assert.Contains("button StoryPanel/PreBtn", screen);
            Assert.True(Colour(Color.red));
            screen = Run("click StoryPanel/PreBtn,screen");
            Assert.Contains("StoryText: 夜里，小林被关在一间旧书房。", screen);
            Assert.DoesNotContain("PreBtn", screen);
            // Two Nexts reach the first line of another group, where PreBtn is hidden again: Pre
            // steps only within a group.
            screen = Run("click StoryPanel/NextBtn,click StoryPanel/NextBtn,screen");
            Assert.Contains("StoryText: 书架上似乎藏着什么。", screen);
            Assert.DoesNotContain("PreBtn", screen);
            Assert.True(Colour(Color.green));
            Assert.Contains("StoryText: 点一点能打开门的东西。", Run("click StoryPanel/NextBtn,screen"));
            Assert.DoesNotContain("[StoryPanel]", Run("click StoryPanel/NextBtn,screen"));

            Begin();
            // Setting entry 1 of config 111's sayText to 0 ends the story one Next sooner: three
            // Nexts close it instead of four.
            SayVoCfgMgr.SP.GetConfig(111).sayText[1] = 0;
            Assert.DoesNotContain("[StoryPanel]", Run("click StoryPanel/NextBtn,click StoryPanel/NextBtn,click StoryPanel/NextBtn,screen"));
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void APickPutsTheMarkerAtTheTouchWithOkBesideIt()
    {
        Begin();
        // A touch at 460 840 puts the marker at world (1, 2), on object 11, with OkBtn 1.5 below
        // it; a touch at 360 320 puts OkBtn at (0, -1.7).
        string screen = Run("touch 460 840" + Key);
        Assert.Contains("object Marker(Clone) at (1.00, 2.00), tappable", screen);
        Assert.Contains("button ChangePanel/OkBtn at (1.00, 0.50)", screen);
        screen = Run("touch 360 320" + Key);
        Assert.Contains("button ChangePanel/OkBtn at (0.00, -1.70)", screen);
    }

    [Fact]
    public void ARightPickShowsTheWinPanelAndAds_NextSavesProgressAndStartsTheNextStage()
    {
        string save = Begin();
        var p = new SXAdsToEXAdsAdpater();
        p.Init("", 1f, true);
        // With an ads adapter installed, the win logs a banner and an interstitial besides the win
        // sound.
        EXADSManager.Init(p);
        string screen = Pick("460 840 11 s1_key 1004");
        Assert.Contains("EndText: The key! The lock clicks open.", screen);
        Assert.Contains("image GameWinPanel/WinImg: s1_key", screen);
        Assert.Contains("image GameWinPanel/Head: 1004", screen);
        Assert.Contains("sound win at volume 100", Game.Log);
        Assert.Contains(Game.Log, line => line.StartsWith("ads: banner Rect"));
        Assert.Contains("ads: interstitial", Game.Log);
        // Each Pick repeats the win on the same stage; the badge follows the head sprite: 904 and
        // 202 give xygodd, the other three xyz.
        foreach (string head in "1004 xyz,904 xygodd,905 xyz,1002 xyz,202 xygodd".Split(','))
        {
            string[] h = head.Split(' ');
            Assert.Contains("image GameWinPanel/Badge: " + h[1] + "\n", Pick("460 840 11 s1_key " + h[0]));
        }
        screen = Run("click GameWinPanel/NextBtn,screen");
        // Next saves SayId 102 and starts stage 2's story.
        Assert.Contains("\"SayId\":102", Game.Save(save));
        Assert.Contains("StoryText: The door opens onto a dark hallway.", screen);
    }

    [Fact]
    public void ClearingAChapterUnlocksTheNextAndStartsItsStory_TheLastImageEndsInTheLastWinPanel()
    {
        ToChapter2();
        // Clearing s1 sets it to 2, opens s2 at 1, makes s2 the current level and starts its
        // story.
        Assert.Equal(2, EXUserDataManager.SP.GetLevelData("s1").Type);
        Assert.Equal(1, EXUserDataManager.SP.GetLevelData("s2").Type);
        Assert.Equal("s2", LevelManager.SP.CurLevelVo.ID);
        Assert.Contains("StoryText: The next day, a letter lies on the desk.", Run("screen"));
        // The stage panel for s2 lists its stages only, Stage2 locked, and no Stage3.
        string screen = Run("fsm ExChacterInit,screen");
        Assert.Contains("button StagePanel/Box/Stage2 (locked)", screen);
        Assert.DoesNotContain("Stage3", screen);
        Assert.Equal(3, GameObject.Find("StagePanel/Box").transform.childCount);

        Win("360 940 21 s2_letter 1002");
        // Winning s2's last stage with this image shows the last win panel; ReturnBtn closes it
        // and loads Welcome.
        screen = Win("160 740 22 jbcqdnrm_d45_bing 202");
        Assert.Contains("[GameLastWinPanel]", screen);
        Assert.Equal(2, EXUserDataManager.SP.GetLevelData("s2").Type);
        Game.Log.Clear();
        Assert.DoesNotContain("[GameLastWinPanel]", Run("click GameLastWinPanel/ReturnBtn,screen"));
        Assert.Contains("scene Welcome", Game.Log);
    }

    [Fact]
    public void InChapterTwoEachStageHasItsLoseText_WinningItsLastStageWithNoNextChapterLoadsWelcome()
    {
        ToChapter2();
        // A wrong pick on each stage of s2 shows that stage's own lose text; ResetBtn replays the
        // stage.
        Assert.Contains("EndText: The letter is not there.", Pick("160 740 22 s2_letter 1002"));
        Run("click GameLosePanel/ResetBtn");
        Win("360 940 21 s2_letter 1002");
        Assert.Contains("EndText: The statue does not move.", Pick("360 940 21 s2_letter 1002"));
        Run("click GameLosePanel/ResetBtn");
        Game.Log.Clear();
        // Won with s2_letter rather than the last image, s2's last stage loads Welcome straight
        // away.
        Win("160 740 22 s2_letter 202");
        Assert.Contains("scene Welcome", Game.Log);
    }

    [Fact]
    public void AWrongPickCostsTwoEnergy_ResetReplaysTipMarksTheRightObjectAndEnergyAddsFive()
    {
        Begin();
        Run("click StoryPanel/NextBtn");
        // Object 12 is wrong for stage 1: energy goes from 10 to 8, and EnergyBtn watches a
        // rewarded video and adds 5, giving 13.
        string screen = Pick("260 440 12 s1_lamp 904");
        Assert.Equal(8, EXUserDataManager.SP.GetEnergy);
        Assert.Contains("EndText: Not that one. Look again.", screen);
        Run("click GameLosePanel/EnergyBtn");
        Assert.Equal(13, EXUserDataManager.SP.GetEnergy);
        Assert.Contains("ads: rewarded video watched", Game.Log);

        GameObject panel = GameObject.Find("GameLosePanel");
        // Invoked directly, ResetBtn leaves the panel in place until the frame ends, as Unity's
        // Destroy does, and the story restarts from its first line.
        GameObject.Find("GameLosePanel/ResetBtn").GetComponent<Button>().onClick.Invoke();
        Assert.True(panel != null);
        Engine.Frame();
        Assert.True(panel == null);
        Assert.Contains("StoryText: At night, Lin is locked in an old study.", Run("screen"));

        Pick("260 440 12 s1_lamp 904");
        panel = GameObject.Find("GameLosePanel");
        // TipBtn closes the lose panel at once and marks object 11 just as a touch on it would.
        screen = Run("click GameLosePanel/TipBtn,screen");
        Assert.True(panel == null);
        Assert.Contains("object Marker(Clone) at (1.00, 2.00), tappable", screen);
        Assert.Contains("button ChangePanel/OkBtn at (1.00, 0.50)", screen);
    }

    [Fact]
    public void OnlyTheRightObjectIsTappable_ClosePanelHides_ScenePiecesShowTheLevelStayLoadWelcomeOpenUrls()
    {
        Begin();
        string screen = Run("screen");
        // Only object 11, stage 1's right one, is tappable.
        Assert.Contains("object 11 at (1.00, 2.00), tappable", screen);
        Assert.Contains("object 12 at (-1.00, -2.00)\n", screen);
        Assert.DoesNotContain("[StoryPanel]", Run("fsm ExClosePanel " + WordGameUIConfig.StoryPanel + ",screen"));
        GameObject kept = new GameObject("Kept");
        // NotDestory keeps its object through LoadScene while Level goes; LevelCur writes the
        // current level, 1, into the Text on the next frame.
        kept.AddComponent<NotDestory>();
        GameObject level = new GameObject("Level");
        Text text = level.AddComponent<Text>();
        level.AddComponent<LevelCur>();
        Engine.Frame();
        Assert.Equal("1", text.text);
        SXDirector.SP.LoadScene("Stage");
        Assert.True(kept != null);
        Assert.True(level == null);

        Game.Log.Clear();
        // FLoad loads Welcome on its first frame; ClickRate opens the given link, which the log
        // shows as "open".
        new GameObject("F").AddComponent<FLoad>();
        Engine.Frame();
        Assert.Contains("scene Welcome", Game.Log);
        kept.AddComponent<MoreGameBox>().ClickRate("https://example.com/rate");
        Assert.Contains("open https://example.com/rate", Game.Log);
    }
}
