/*
 * The in-game toolbar, settings, tip, hint and answer panels are driven through player commands.
 * Play starts on a save built around a JSON fragment for level s1, sets the invariant UI culture,
 * shows panel 1, opens stage 1 and places objects 11 and 12, then runs any extra commands. Stage
 * checks the controller's stage index and which of the Pre and Next stage buttons show, and Box
 * raises the event that shows or hides the stage button box for one bit.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolbarTests
{
    const string Next = "click GameUI/StageBtnBox/NextStageBtn";
    /// <summary>
    /// Holds the folder of the last Play or Start so a test can read the save after its commands.
    /// </summary>
    string save;

    // A save with level s1 as given; the toolbar and the first stage open.
    string Play(string level, params string[] commands)
    {
        // Set before the start so the texts checked below don't depend on the machine's language.
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        save = Game.StartOn("{\"IsGuide\":true,\"SoundVolume\":60,\"Energy\":10,\"Levels\":{\"s1\":{" + level + "}},\"Achievements\":[]}");
        string[] open = { "show 1", "fsm ExChacterInit", "click StagePanel/Box/Stage1", "object 11 1 2", "object 12 -1 -2" };
        return Game.Run(open.Concat(commands).ToArray());
    }

    static string Screen() => Game.Run("screen");

    static string TipSprite() => GameObject.Find("GameUI/TipBtn").GetComponent<Image>().sprite.name;

    /// <summary>
    /// The box shows only when no hiding bit is left, as the touch-ban test traces.
    /// </summary>
    static void Box(bool show, int bit) => SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_VisbleStageBtnBox, show, bit);

    static void Stage(int index, bool pre, bool next)
    {
        string screen = Screen();
        Assert.Equal(index, WordTGameCtrl.SP.m_index);
        Assert.Equal(pre, screen.Contains("button GameUI/StageBtnBox/PreStageBtn"));
        Assert.Equal(next, screen.Contains("button GameUI/StageBtnBox/NextStageBtn"));
    }

    [Fact]
    public void TheToolbarShowsTheLevelAndItsTipButtonRecordsTheTipAndShowsTheMarker()
    {
        Play("\"Type\":1");
        Assert.Contains("text GameUI/LevelTxt: 1\n", Screen());
        // The tip button shows Default until a tip is recorded for the stage.
        Assert.Equal("Default", TipSprite());

        // TipBtn watches a rewarded video, lights the button, saves IsTip[0] as true and marks
        // object 11.
        Game.Run("click GameUI/TipBtn");
        Assert.Contains("ads: rewarded video watched", Game.Log);
        Assert.Equal("TipLight", TipSprite());
        Assert.Contains("\"IsTip\":[true,false", Game.Save(save));
        Assert.Contains("object Marker(Clone) at (1.00, 2.00)", Screen());
    }

    [Fact]
    public void TheMenuButtonShowsTheStagesAndTheStoryButtonsLoadWelcomeOrOpenTheStory()
    {
        // MenuBtn opens the stage panel and leaves no ChangePanel.
        Play("\"Type\":1", "click GameUI/TipBtn", "fsm ExClosePanel 11", "click GameUI/MenuBtn");
        string screen = Screen();
        Assert.Contains("[StagePanel]", screen);
        Assert.DoesNotContain("[ChangePanel]", screen);

        Game.Log.Clear();
        // StoryBtn closes the ChangePanel opened by the tip and loads Welcome; StoryBtn2 replays
        // the story from its first line.
        Game.Run("click GameUI/TipBtn", "click GameUI/StoryBtn");
        Assert.DoesNotContain("[ChangePanel]", Screen());
        Assert.Contains("scene Welcome", Game.Log);

        Game.Run("click GameUI/StoryBtn2");
        Assert.Contains("text StoryPanel/StoryText: At night", Screen());
    }

    [Fact]
    public void EveryStoryStartShowsOnlyTheStageButtonsThatFitAmongTheOpenStages()
    {
        Play("\"Type\":1");
        // With Type 1 alone only stage 0 is open, so neither button shows; after its win, stage 1
        // shows only Pre.
        Stage(0, false, false);
        Game.Run("touch 460 840", "fsm ExChangeItem 11 go/s1_key head/1004", "click ChangePanel/OkBtn", "click GameWinPanel/NextBtn");
        Stage(1, true, false);

        // SayId 102 opens stage 1 as well, so Next shows at 0; the tip sprite follows each stage's
        // own IsTip entry, lit at 0 and not at 1.
        Play("\"Type\":1,\"SayId\":102,\"IsTip\":[true,false]");
        Stage(0, false, true);
        Game.Run(Next);
        Stage(1, true, false);
        Assert.Equal("Default", TipSprite());
        Game.Run("click GameUI/StageBtnBox/PreStageBtn");
        Stage(0, false, true);
        Assert.Equal("TipLight", TipSprite());

        // Type 2 opens all three stages: stage 1 shows both buttons and stage 2 only Pre.
        Play("\"Type\":2", "click GameUI/MenuBtn", "click StagePanel/Box/Stage2");
        Stage(1, true, true);
        Game.Run(Next);
        Stage(2, true, false);
    }

    [Fact]
    public void GameTouchBanSetsBothStageButtonsAndTheBoxWaitsForEveryHidingBit()
    {
        Play("\"Type\":2", Next);
        // GameTouchBan false locks both stage buttons and true unlocks them.
        SXEventManager.SP.ExecuteEvent(EXEvent.GameTouchBan, false);
        string screen = Screen();
        Assert.Contains("PreStageBtn (locked)", screen);
        Assert.Contains("NextStageBtn (locked)", screen);
        SXEventManager.SP.ExecuteEvent(EXEvent.GameTouchBan, true);
        Assert.DoesNotContain("(locked)", Screen());

        // Bit 2 hides the box, and showing bit 1 leaves it hidden while bit 2 still hides it;
        // showing bit 2 brings it back.
        Box(false, 2);
        Box(true, 1);
        Assert.Contains("no button to tap", Game.Run(Next));
        Box(true, 2);
        Assert.Contains("button GameUI/StageBtnBox/NextStageBtn", Screen());
    }

    [Fact]
    public void TheSettingsSliderSetsTheVolumeMutesAtZeroAndSavesOnHide()
    {
        save = Game.Start();
        // The slider sets the music volume at once, 0.3 giving 30, but the save keeps 60 until
        // panel 4 closes.
        Game.Run("show 4", "slide SetUpPanel/Box/SoundSlider 0.3");
        Assert.Equal(30, SXAudioManager.SP.MusicVolume);
        Assert.Contains("\"SoundVolume\":60", Game.Save(save));
        Game.Run("fsm ExClosePanel 4");
        Assert.Contains("\"SoundVolume\":30,\"IsSound\":false", Game.Save(save));

        // At 0 the toggle turns grey and the save holds IsSound true.
        Game.Run("show 4", "slide SetUpPanel/Box/SoundSlider 0");
        Assert.Equal(0, SXAudioManager.SP.MusicVolume);
        Assert.Contains("image SetUpPanel/Box/SoundToggle: sound (grey)", Screen());
        Game.Run("fsm ExClosePanel 4");
        Assert.Contains("\"SoundVolume\":0,\"IsSound\":true", Game.Save(save));

        // With the save file deleted, closing the settings writes no new one.
        File.Delete(Path.Combine(save, "UserData.solsavia"));
        Game.Run("show 4", "fsm ExClosePanel 4");
        Assert.False(File.Exists(Path.Combine(save, "UserData.solsavia")));
    }

    [Fact]
    public void TheSettingsButtonsReplayGoHomeOpenTheGuideAndOpenTheTipGuide()
    {
        // ReplayBtn closes the settings and opens the stage panel; HomeBtn loads Welcome; HelpBtn
        // opens the guide.
        Play("\"Type\":1", "show 4", "click SetUpPanel/Box/ReplayBtn");
        string screen = Screen();
        Assert.Contains("[StagePanel]", screen);
        Assert.DoesNotContain("[SetUpPanel]", screen);

        Game.Log.Clear();
        Game.Run("show 4", "click SetUpPanel/Box/HomeBtn");
        Assert.Contains("scene Welcome", Game.Log);

        Game.Run("click SetUpPanel/Box/HelpBtn");
        Assert.Contains("[GuidePanel]", Screen());

        // AnswerBtn opens the tip panel with its ad button and closes the settings.
        Game.Run("click SetUpPanel/Box/AnswerBtn");
        screen = Screen();
        Assert.Contains("button TipPanel/AdsBtn", screen);
        Assert.DoesNotContain("[SetUpPanel]", screen);
    }

    [Fact]
    public void TheTipGuideOffersAnAdUntilTheTipIsRecordedThenShowsTheMarker_WithoutAStageItCloses()
    {
        Play("\"Type\":1,\"SayId\":102,\"IsTip\":[false,true]", "show 6");
        // Shown directly as panel 6, the tip panel doesn't stay on screen; AnswerBtn opens it.
        Assert.DoesNotContain("[TipPanel]", Screen());

        // IsTip[0] is false, so the panel offers the ad; watching it saves IsTip[0] as true and
        // swaps AdsBtn for GetAnswerBtn, which closes the panel and marks object 11.
        Game.Run("show 4", "click SetUpPanel/Box/AnswerBtn");
        Assert.DoesNotContain("GetAnswerBtn", Screen());
        Game.Run("click TipPanel/AdsBtn");
        Assert.Contains("ads: rewarded video watched", Game.Log);
        Assert.Contains("\"IsTip\":[true,true]", Game.Save(save));
        string screen = Screen();
        Assert.Contains("button TipPanel/GetAnswerBtn", screen);
        Assert.DoesNotContain("AdsBtn", screen);

        Game.Run("click TipPanel/GetAnswerBtn");
        screen = Screen();
        Assert.DoesNotContain("[TipPanel]", screen);
        Assert.Contains("object Marker(Clone) at (1.00, 2.00)", screen);
    }

    [Fact]
    public void TheHintUnlocksTheAnswerAndTheAnswerPanelPagesThroughTheLevelsAnswers()
    {
        Play("\"Type\":1", "show 8");
        // GetAnswerBtn is grey and locked, and a tap finds no button, until GetTipBtn shows the
        // tip and unlocks it.
        Assert.Contains("button HintPanel/Box/GetAnswerBtn (grey) (locked)", Screen());
        Assert.Contains("no button to tap", Game.Run("click HintPanel/Box/GetAnswerBtn"));

        Game.Run("click HintPanel/Box/GetTipBtn");
        string screen = Screen();
        Assert.Contains("text HintPanel/Box/TipBox/TipTxt: The key is on the second shelf.", screen);
        Assert.Contains("button HintPanel/Box/GetAnswerBtn\n", screen);
        Assert.DoesNotContain("GetTipBtn", screen);

        // GetAnswerBtn saves IsAnswer, closes the hint and opens AnswerPanel on the first of three
        // answers; PreBtn is hidden on the first page and NextBtn on the last.
        Game.Run("click HintPanel/Box/GetAnswerBtn");
        Assert.Contains("\"IsAnswer\":true", Game.Save(save));
        screen = Screen();
        Assert.DoesNotContain("[HintPanel]", screen);
        Assert.Contains("text GameUI/AnswerPanel/Box/TipText: Stage 1: the key on the shelf.", screen);
        Assert.DoesNotContain("AnswerPanel/Box/PreBtn", screen);
        Game.Run("click GameUI/AnswerPanel/Box/NextBtn");
        Assert.Contains("AnswerPanel/Box/PreBtn", Screen());
        Game.Run("click GameUI/AnswerPanel/Box/NextBtn");
        screen = Screen();
        Assert.Contains("TipText: Stage 3: the door on the left.", screen);
        Assert.DoesNotContain("AnswerPanel/Box/NextBtn", screen);
        Game.Run("click GameUI/AnswerPanel/Box/PreBtn");
        Assert.Contains("TipText: Stage 2: the lamp on the desk.", Screen());

        // After config 5's AnswerID is set to 3 and the level advanced, a new AnswerPanel starts
        // on its first page with the new level's first answer.
        AnswerVoCfgMgr.SP.GetConfig(5).AnswerID = 3;
        LevelManager.SP.NextLevel();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.AnswerPanel);
        screen = Screen();
        Assert.Contains("TipText: Stage 1: the letter in the drawer.", screen);
        Assert.DoesNotContain("AnswerPanel/Box/PreBtn", screen);
    }

    [Fact]
    public void TheAnswerPanelAttachesUnderTheLosePanelWhenOneIsOpen()
    {
        // With the lose panel open, ShowAnswerBtn puts AnswerPanel under it.
        Play("\"Type\":1,\"IsAnswer\":true", "show 3", "show 8", "click HintPanel/Box/ShowAnswerBtn");
        Assert.Contains("[GameLosePanel/AnswerPanel]", Screen());
    }

    [Fact]
    public void TheNewPlayerGuideOpensOnceOnTheFirstLevelAndAlwaysFinishes()
    {
        save = Game.Start();
        // On a new save EXNewguidelines returns no output, opens the guide and saves IsGuide as
        // true; once closed it doesn't open again.
        Assert.Equal("", Game.Run("fsm EXNewguidelines"));
        Assert.Contains("[GuidePanel]", Screen());
        Assert.Contains("\"IsGuide\":true", Game.Save(save));

        Game.Run("fsm ExClosePanel 5");
        Assert.Equal("", Game.Run("fsm EXNewguidelines"));
        Assert.DoesNotContain("[GuidePanel]", Screen());

        // On a new save moved to the next level the guide doesn't open and IsGuide stays false.
        Game.Start();
        LevelManager.SP.NextLevel();
        Assert.Equal("", Game.Run("fsm EXNewguidelines"));
        Assert.DoesNotContain("[GuidePanel]", Screen());
        Assert.False(EXUserDataManager.SP.IsGuide);
    }
}
