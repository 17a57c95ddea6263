/*
 * These tests drive the save manager, timers, bag items and config singletons directly through
 * their members, then read the save file back with LitJson to check what was written. Each test
 * begins with Game.Start, which resets the engine and points the save folder at a new temporary
 * directory, so no test sees another's save. Private fields are reached by reflection through F
 * and Set to put objects into states the assets don't give. Engine.Wait(n) moves the timers on by
 * n, as the asserted times show.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using SolsaVia;
using SXPluginSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveTests
{
    /// <summary>
    /// Evaluated on each use rather than stored, so after every Game.Start it returns the manager
    /// of the new start.
    /// </summary>
    static EXUserDataManager Data => SXSingleton<EXUserDataManager>.SP;

    /// <summary>
    /// Parses the file on disk, so asserts made through it check what was written and not only what
    /// the manager holds in memory.
    /// </summary>
    static UserData Saved(string folder) => JsonMapper.ToObject<UserData>(Game.Save(folder));

    /// <summary>
    /// Finds private instance fields only; for a missing or public field GetField returns null and
    /// Set then throws a NullReferenceException.
    /// </summary>
    static FieldInfo F(object o, string field) => o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);

    static void Set(object o, string field, object value) => F(o, field).SetValue(o, value);

    static Text NewText() => new GameObject("t").AddComponent<Text>();

    [Fact]
    public void ANewSaveIsWrittenWithItsDefaults_TheNextStartReadsEveryChange()
    {
        string save = Game.Start();
        UserData data = Saved(save);
        // A new save holds 10 energy, sound volume 60, sign number 1, IsSound false and exactly
        // one level, whose Type is 1.
        Assert.Equal((10, 60, 1, false), (data.Energy, data.SoundVolume, data.SignNumber, data.IsSound));
        Assert.Equal(1, Assert.Single(data.Levels).Value.Type);
        Game.Start(save);
        // With IsSound false both volumes take the saved 60; after IsSound is set to true the next
        // start shows both at 0.
        Assert.Equal((60, 60), (SXAudioManager.SP.MusicVolume, SXAudioManager.SP.SoundVolume));

        Data.ChangeEnergy(-2);
        Data.LastSign = "2000/01/01";
        Data.SoundVolume = 40;
        Data.IsSound = true;
        Data.ChangeLevelDataTip("s1", 3);
        Data.ChangeLevelDataAnswer("s1");
        Data.ChangeLevelDataPlan("s1", 5, 12.5);
        Data.ChangeLevelDataPlan("s1", 6, 1);
        Data.ChangeLevelDataPlan("s1", 7);
        Data.ChangeLevelDataType("s1");
        Data.SetAchievement(7);
        Game.Start(save);
        Assert.Equal((0, 0), (SXAudioManager.SP.MusicVolume, SXAudioManager.SP.SoundVolume));
        // Energy is 10 minus 2; SignNumber has moved from 1 to 2 across these starts.
        Assert.Equal((8, 2, "2000/01/01", 40, true), (Data.GetEnergy, Data.SignNumber, Data.LastSign, Data.SoundVolume, Data.IsSound));
        UserLevelData s1 = Data.GetLevelData("s1");
        // The plan calls add their times, 12.5 + 1 = 13.5, and the last one, given no time, sets
        // SayId to 7 and leaves Time as it was.
        Assert.Equal((true, true, 7, 13.5, 2), (s1.IsTip[3], s1.IsAnswer, s1.SayId, s1.Time, s1.Type));
        Assert.True(Data.IsAchievement(7));
    }

    [Fact]
    public void OneWayFlagsStaySet_UnknownLevelsChangeNothing()
    {
        string save = Game.Start();
        // Assigning true to IsFrist saves IsFirst as false, and IsGuide stays true once set even
        // when false is assigned afterwards.
        Data.IsFrist = true;
        Data.IsGuide = true;
        Data.IsGuide = false;
        Assert.Equal((false, true), (Saved(save).IsFirst, Saved(save).IsGuide));

        // s9 is not a saved level, so tip and type changes on it leave the file byte for byte the
        // same and it reads as null.
        string before = Game.Save(save);
        Data.ChangeLevelDataTip("s9", 0);
        Data.ChangeLevelDataType("s9");
        Assert.Equal(before, Game.Save(save));
        Assert.Null(Data.GetLevelData("s9"));
        // Changing Type on the returned object doesn't reach the manager: the next call still
        // gives 1.
        Data.GetLevelData("s1").Type = 2;
        Assert.Equal(1, Data.GetLevelData("s1").Type);
    }

    [Fact]
    public void ClearingALevelUnlocksItsNextOnce_UnLockAllLevelOpensTheRest()
    {
        string save = Game.Start();
        // Clearing s1 saves s2 with Type 1, queues s2 for the unlock animation and s1 for the win
        // animation.
        Data.ChangeLevelDataType("s1");
        Assert.Equal(1, Saved(save).Levels["s2"].Type);
        Assert.Equal(new[] { "s2" }, Data.LevelLockAnimates);
        Assert.Equal("s1", Data.CurLevelWinAnimate);
        Data.ClearCurLevelWinAnimate();
        // A repeat clear queues no second s2 unlock, and the win animation cleared just before
        // stays null.
        Data.ChangeLevelDataType("s1");
        Assert.Single(Data.LevelLockAnimates);
        Assert.Null(Data.CurLevelWinAnimate);

        // Clearing s2 unlocks no further level: nothing is queued and the save keeps two levels.
        Data.ChangeLevelDataType("s2");
        Assert.Equal("s2", Data.CurLevelWinAnimate);
        Assert.Empty(Data.LevelLockAnimates);
        Assert.Equal(2, Saved(save).Levels.Count);

        // With three levels configured, UnLockAllLevel keeps the two cleared ones at 2 and opens
        // s3 at 1.
        SXSingleton<LevelVoCfgMgr>.SP.Init(new TextAsset("[{\"ID\":\"s1\"},{\"ID\":\"s2\"},{\"ID\":\"s3\"}]"));
        Data.UnLockAllLevel();
        Assert.Equal(new[] { 2, 2, 1 }, Saved(save).Levels.Values.Select(level => level.Type));
    }

    [Fact]
    public void FixedNumUnlocksTheNextUnsavedLockTypeZeroLevel()
    {
        Game.Start();
        // FixedNum with OpenLevelNum 2 makes Init open the first two configured levels, a and b.
        Set(EXConfig.SP, "m_Type", EXLevelAddType.FixedNum);
        Set(EXConfig.SP, "m_OpenLevelNum", 2);
        SXSingleton<LevelVoCfgMgr>.SP.Init(new TextAsset("[{\"ID\":\"a\"},{\"ID\":\"b\"},{\"ID\":\"x\",\"LockType\":1},{\"ID\":\"c\"}]"));
        // A new save folder is set before Init, so Init writes a fresh save under the changed
        // config instead of reading the one Start made.
        string save = Directory.CreateTempSubdirectory("save").FullName;
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", save);
        Data.Init();
        Assert.Equal(new[] { "a", "b" }, Saved(save).Levels.Keys);

        // Clearing b skips x, whose LockType is 1, and unlocks c, the next unsaved level of
        // LockType 0.
        Data.ChangeLevelDataType("b");
        Assert.Equal(new[] { "c" }, Data.LevelLockAnimates);

        // Forcing a, which is already saved, queues nothing; forcing x queues it despite its
        // LockType.
        Data.ForceUnlockLevelData("a");
        Data.ForceUnlockLevelData("x");
        Assert.Equal(new[] { "c", "x" }, Data.LevelLockAnimates);
        Data.UnLockLevel("x");
        Assert.Equal(new[] { "a", "b", "c", "x" }, Saved(save).Levels.Keys);
    }

    [Fact]
    public void TimersCountUpAndDown_APausedTimerRestartsWhereItStopped()
    {
        Game.Start();
        WordTimer t = WordGameTool.SP.timer;
        int T(string name) => t.GetTime(name);
        Text text = NewText();
        int done = 0;
        // "up" counts up to 2, then shows "00:02" and runs its action once; "plain" counts up to
        // 9; "from" starts at 3 and counts up to 9; "down" counts down from 6. After two seconds
        // they read 2, 2, 5 and 4.
        t.AddCWTime(2, "up", text, () => done++);
        t.AddCWTime(9, "plain");
        t.AddCWTime(3, 9, "from");
        t.AddLastTime(6, "down");
        Engine.Wait(2);
        Assert.Equal((2, "00:02", 1, 2, 5, 4), (T("up"), text.text, done, T("plain"), T("from"), T("down")));
        // A paused timer reads 0, and RestartTimer resumes from its value at the pause: 5 + 1 = 6
        // and 4 - 1 = 3.
        t.PauseTimer("from", 9);
        t.PauseTimer("down");
        Engine.Wait(2);
        Assert.Equal(0, T("from") + T("down"));
        t.RestartTimer("from");
        t.RestartTimer("down");
        Engine.Wait(1);
        Assert.Equal((6, 3), (T("from"), T("down")));
        // Nine more seconds pass their ends: "plain" and "from" stop at 9 and "down" at 0.
        Engine.Wait(9);
        Assert.Equal((9, 9, 0), (T("plain"), T("from"), T("down")));
        t.RemoveTimer("plain");
        Assert.Equal(0, T("plain"));
        // 125 seconds is 2 minutes and 5 seconds.
        Assert.Equal("02:05", t.TimeToMS(125));
    }

    [Fact]
    public void ARunningCountdownIsNotRestarted_ARemovedOneNeverCallsItsAction()
    {
        Game.Start();
        WordTimer t = WordGameTool.SP.timer;
        Text text = NewText();
        int done = 0;
        // A second AddLastTime under a running name is ignored: the 2-second countdown ends, shows
        // "00:00 后+1" and runs only its own action, so done is 1, not 11.
        t.AddLastTime(2, "last", text, () => done++);
        t.AddLastTime(90, "last", text, () => done += 10);
        Engine.Wait(2);
        Assert.Equal(("00:00 后+1", 1), (text.text, done));
        // Once ended, the name takes a new countdown: 90 seconds reads "01:29 后+1" after one.
        t.AddLastTime(90, "last", text, () => done += 10);
        Engine.Wait(1);
        Assert.Equal("01:29 后+1", text.text);
        // Removed before its end, the countdown never runs its action: done stays 1 and GetTime
        // reads 0.
        t.RemoveTimer("last");
        Engine.Wait(90);
        Assert.Equal((1, 0), (done, t.GetTime("last")));
    }

    [Fact]
    public void ABagItemShowsItsIconAndCount_ADragHandsItsItemToTheToolbarLayer()
    {
        Game.Start();
        Game.Run("show 1");
        BagItem item = new GameObject("bag").AddComponent<BagItem>();
        Image image = item.gameObject.AddComponent<Image>();
        Text num = NewText();
        // The image and count text are private fields, filled here by reflection.
        Set(item, "m_Image", image);
        Set(item, "m_NumTxt", num);
        BagItemVoCfgMgr bag = SXSingleton<BagItemVoCfgMgr>.SP;
        BagItemVo vo = bag.GetConfig(1);
        // Config 1 shows the sprite named "key" and hides the count until a count is set.
        item.Init(vo);
        Assert.Equal(("key", false), (image.sprite.name, num.gameObject.activeSelf));
        item.PileNum = 3;
        Assert.Equal((true, "3"), (num.gameObject.activeSelf, num.text));
        // A negative count is stored as 0 and hides the count again.
        item.PileNum = -2;
        Assert.Equal((0, false), (item.PileNum, num.gameObject.activeSelf));

        object dragged = null;
        // StartDrag raises BagDragItem with the item as its first argument, puts a drag entry with
        // the same sprite under EXHelpUtils.ItemDragLayer, and hands the same config object to
        // both the drag data and the entry's trigger.
        SXEventManager.SP.AddEvent(EXEvent.BagDragItem, (tag, args) => dragged = args[0], this);
        DragDataInfo info = item.StartDrag();
        var entry = info.DragEntry;
        Assert.Same(item, dragged);
        Assert.Same(EXHelpUtils.ItemDragLayer, entry.transform.parent);
        Assert.Equal("key", entry.GetComponent<Image>().sprite.name);
        Assert.Same(vo, ((EXItemDragDataObject)info.Data).Vo);
        var trigger = entry.GetComponent<EXItemDragTriggerBase>();
        Assert.Same(vo, F(trigger, "m_Vo").GetValue(trigger));

        // Clone gives new UseTarget and Triggers objects, UseTarget equal to the original's;
        // config 2 has no Triggers and its clone keeps null.
        BagItemVo copy = vo.Clone();
        Assert.Equal(vo.UseTarget, copy.UseTarget);
        Assert.NotSame(vo.UseTarget, copy.UseTarget);
        Assert.NotSame(vo.Triggers, copy.Triggers);
        Assert.Null(bag.GetConfig(2).Clone().Triggers);
    }

    [Fact]
    public void TheConfigAssetsAreReadFromResourcesOnEachStart()
    {
        Game.Start();
        // Changes to private config fields don't survive a new Start: the assets are read again,
        // giving NextLevel, one open level and the asset's word sizes and speed.
        Set(EXConfig.SP, "m_Type", EXLevelAddType.FixedNum);
        Set(WordConfig.SP, "m_Speed", 0f);
        Game.Start();
        Assert.Equal((EXLevelAddType.NextLevel, 1), (EXConfig.SP.Type, EXConfig.SP.OpenLevelNum));
        WordConfig w = WordConfig.SP;
        Assert.Equal((4.8f, 7.2f, 1f, 0.6f), (w.ImgWHalf, w.ImgHHalf, w.Ypoint, w.Speed));
    }

    [Fact]
    public void ThePluginSDKStartsOnItsStandIn_WithNoConfigsNoAdsAreSetUp()
    {
        // With Platform cleared by reflection, Start sets up a platform again; Game.Start passes
        // null to EXADSManager.Init, so ShowInterstitial writes no "ads" line.
        typeof(SXPluginSDKMgr).GetProperty("Platform").SetValue(null, null);
        Game.Start();
        Assert.NotNull(SXPluginSDKMgr.Platform);
        Game.Run("wait 1");
        EXADSManager.ShowInterstitial();
        Assert.DoesNotContain(Game.Log, line => line.StartsWith("ads"));
    }
}
