/*
 * Keeps the player's save record in memory and writes it as JSON under one file name after most
 * changes. Init registers the save handler, picks the name and either loads the existing record or
 * builds a new one. It must therefore run before any other member, and after the level config and
 * the execute manager are ready. Level entries start at Type 1 and move to Type 2 when cleared.
 * Clearing one may unlock more according to the configured add mode and records level IDs for
 * unlock and win animations in two fields that are not part of the saved record.
 */
using LitJson;
using SolsaVia;
using System.Collections.Generic;
using UnityEngine;

public class EXUserDataManager : SXSingleton<EXUserDataManager>
{
    private string m_DataName;
    private UserData m_UserData;
    /// <summary>
    /// Level IDs whose unlock should be animated; IDs are added when levels are unlocked and
    /// removed when that level is cleared.
    /// </summary>
    private List<string> m_LevelLockAnimates;
    /// <summary>
    /// ID of the level just cleared; it stays set until ClearCurLevelWinAnimate is called.
    /// </summary>
    private string m_CurLevelWinAnimate;

    /// <summary>
    /// 初始化用户数据管理器
    /// </summary>
    /// <param name="dataName">保存用户数据的key</param>
    public void Init(string dataName = null)
    {
        // Registered before any load or save, so later ExecuteHandler calls with this tag reach
        // exeSaveUserData.
        SXSingleton<SXExecuteMgr>.SP.RegisterHandler(EXExecuteTag.SaveUserData, exeSaveUserData);
        m_LevelLockAnimates = new List<string>(30);

        // A null or empty name falls back to "UserData"; ".solsavia" is always appended, e.g.
        // "Slot2" becomes "Slot2.solsavia".
        if (string.IsNullOrEmpty(dataName))
        {
            m_DataName = "UserData" + ".solsavia";
        }
        else
        {
            m_DataName = dataName + ".solsavia";
        }

        // The save store is initialised with the application identifier before the existence check
        // and any read or write.
        SXSaveData.SP.Init(Application.identifier);

        if (SXSaveData.SP.isExists(m_DataName))
        {
            // 存在数据
            createUserData();
        }
        else
        {
            // 不存在数据
            firstInit();
        }
    }

    /// <summary>
    /// Adds changeNum, clamps the result to 0..9999, saves and raises the energy refresh event.
    /// Returns true while energy is below 20, e.g. 10 - 2 gives 8 and true, and 25 + 5 gives 30 and
    /// false.
    /// </summary>
    public bool ChangeEnergy(int changeNum)
    {
        m_UserData.Energy += changeNum;
        m_UserData.Energy = Mathf.Clamp(m_UserData.Energy, 0, 9999);
        exeSaveUserData();

        SXEventManager.SP.ExecuteEvent(WordPlugins.RefreshEnergy);
        if (m_UserData.Energy >= 20) { return false; }
        else { return true; }
    }

    public int GetEnergy
    {
        get { return m_UserData.Energy; }
    }

    public long LastTime
    {
        get { return m_UserData.LastTime; }
        set { m_UserData.LastTime = value; exeSaveUserData(); }
    }
    /// <summary>
    /// Setting it also adds one to SignNumber and saves; reading gives null until a sign-in string
    /// has been stored.
    /// </summary>
    public string LastSign
    {
        get { return m_UserData.LstSignTime; }
        set { m_UserData.SignNumber++; m_UserData.LstSignTime = value; exeSaveUserData(); }
    }
    /// <summary>
    /// This setter does not save by itself; the value is written with the next save.
    /// </summary>
    public int SignNumber
    {
        get { return m_UserData.SignNumber; }
        set { m_UserData.SignNumber = value; }
    }
    /// <summary>
    /// 音量。
    /// </summary>
    public int SoundVolume
    {
        get { return m_UserData.SoundVolume; }
        set
        {
            m_UserData.SoundVolume = value;
            // A volume of 0 or below marks the record as muted and any positive value clears the
            // mark; the audio manager is only given these values when a saved record is loaded.
            m_UserData.IsSound = value <= 0;
        }
    }

    /// <summary>
    /// 是否静音。
    /// </summary>
    public bool IsSound
    {
        get { return m_UserData.IsSound; }
        set { m_UserData.IsSound = value; }
    }

    /// <summary>
    /// 是否首次进入游戏。
    /// </summary>
    public bool IsFrist
    {
        get { return m_UserData.IsFirst; }
        set
        {
            // Only a true flag can be changed, so once false it stays false; a change is saved
            // through the registered handler.
            if (!m_UserData.IsFirst) { return; }
            m_UserData.IsFirst = value;
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }

    //是否引导
    public bool IsGuide
    {
        get { return m_UserData.IsGuide; }

        set
        {
            // The flag can only go from false to true; once set, every later assignment is
            // ignored.
            if (m_UserData.IsGuide) { return; }
            m_UserData.IsGuide = value;

            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }

    /// <summary>
    /// Returns the live list, so changes made by callers affect it directly.
    /// </summary>
    public List<string> LevelLockAnimates
    {
        get { return m_LevelLockAnimates; }
    }

    public string CurLevelWinAnimate
    {
        get { return m_CurLevelWinAnimate; }
    }

    public void ClearCurLevelWinAnimate()
    {
        m_CurLevelWinAnimate = null;
    }

    /// <summary>
    /// Returns a copy of the stored entry, or null when the level has no entry, so changing the
    /// result's simple fields does not change the save.
    /// </summary>
    public UserLevelData GetLevelData(string levelID)
    {
        UserLevelData levelData;
        if (m_UserData.Levels.TryGetValue(levelID, out levelData))
        {
            return levelData.Clone();
        }
        else { return null; }
    }

    public bool IsAchievement(int ID)
    {
        return m_UserData.Achievements.Contains(ID);
    }
    public void SetAchievement(int ID)
    {
        m_UserData.Achievements.Add(ID);
        SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }

    /// <summary>
    /// Marks one hint slot as used; index must be within the entry's IsTip array, which holds 10
    /// slots for new entries. Unknown levels are ignored without saving.
    /// </summary>
    public void ChangeLevelDataTip(string levelID, int index)
    {
        UserLevelData levelData;
        if (m_UserData.Levels.TryGetValue(levelID, out levelData))
        {
            levelData.IsTip[index] = true;
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateTipBtn);
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }

    public void ChangeLevelDataAnswer(string levelID)
    {
        UserLevelData levelData;
        if (m_UserData.Levels.TryGetValue(levelID, out levelData))
        {
            levelData.IsAnswer = true;
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateTipBtn);
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }
    /// <summary>
    /// Sets the current dialogue ID and adds time to the stored total, e.g. 30.5 then 12 gives
    /// 42.5; the overload below only sets the ID.
    /// </summary>
    public void ChangeLevelDataPlan(string levelID, int sayId, double time)
    {
        UserLevelData levelData;
        if (m_UserData.Levels.TryGetValue(levelID, out levelData))
        {
            levelData.SayId = sayId;
            levelData.Time += time;
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }
    public void ChangeLevelDataPlan(string levelID, int sayId)
    {
        UserLevelData levelData;
        if (m_UserData.Levels.TryGetValue(levelID, out levelData))
        {
            levelData.SayId = sayId;
            SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }
    /// <summary>
    /// Only an unlocked level (Type 1) changes; a cleared or unknown one is left as is. Clearing
    /// unlocks more levels per the add mode, marks this level for the win animation, drops it from
    /// the unlock animations and saves.
    /// </summary>
    public void ChangeLevelDataType(string levelID)
    {
        UserLevelData levelData;
        if (m_UserData.Levels.TryGetValue(levelID, out levelData))
        {
            if (1 == levelData.Type)
            {
                levelData.Type = 2;
                addLevelData(levelID);
                m_CurLevelWinAnimate = levelData.ID;
                m_LevelLockAnimates.Remove(levelData.ID);
                SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
            }
        }
    }

    /// <summary>
    /// Levels with LockType 0 are skipped; others get a new unlocked entry and an unlock animation.
    /// Dictionary.Add throws if the ID is already present, and the change is written by the next
    /// save.
    /// </summary>
    public void ForceUnlockLevelData(string levelID)
    {
        LevelVo levelVo = SXSingleton<LevelVoCfgMgr>.SP.GetConfig(levelID);
        if (levelVo.LockType == 0)
        {
            return;
        }

        UserLevelData levelData = new UserLevelData();
        levelData.ID = levelVo.ID;
        levelData.Type = 1;
        m_UserData.Levels.Add(levelData.ID, levelData);
        m_LevelLockAnimates.Add(levelData.ID);
    }

    /// <summary>
    /// Add modes other than NextLevel and FixedNum unlock nothing.
    /// </summary>
    private void addLevelData(string levelID)
    {
        switch (EXConfig.SP.Type)
        {
            case EXLevelAddType.NextLevel:
                addNextLevel(levelID);
                break;
            case EXLevelAddType.FixedNum:
                addFixedNum();
                break;
        }
    }

    /// <summary>
    /// Adds the configured next level when there is one; an entry already present is kept, but its
    /// ID is still queued for the unlock animation.
    /// </summary>
    private void addNextLevel(string levelID)
    {
        LevelVo levelVo = SXSingleton<LevelVoCfgMgr>.SP.GetConfig(levelID);

        if (string.IsNullOrEmpty(levelVo.NextID))
        {
            return;
        }

        UserLevelData levelData = new UserLevelData();
        levelData.ID = levelVo.NextID;
        levelData.Type = 1;
        if (!m_UserData.Levels.ContainsKey(levelData.ID))
        {
            m_UserData.Levels.Add(levelData.ID, levelData);
        }
        m_LevelLockAnimates.Add(levelData.ID);
    }

    /// <summary>
    /// Unlocks at most one level per call: the first LockType 0 level, in config order, that has no
    /// entry yet. Nothing happens once the save holds as many entries as the config has levels,
    /// e.g. 12 of 12.
    /// </summary>
    private void addFixedNum()
    {
        List<LevelVo> levels = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists;

        int len = levels.Count;

        if (m_UserData.Levels.Count >= len)
        {
            return;
        }

        for (int i = 0; i < len; i++)
        {
            if (levels[i].LockType == 0)
            {
                string curLevelID = levels[i].ID;
                if (!m_UserData.Levels.ContainsKey(curLevelID))
                {
                    UserLevelData levelData = new UserLevelData();
                    levelData.ID = curLevelID;
                    levelData.Type = 1;
                    m_UserData.Levels.Add(levelData.ID, levelData);
                    m_LevelLockAnimates.Add(levelData.ID);

                    return;
                }
            }
        }
    }

    /// <summary>
    /// 首次进入游戏赋值。
    /// </summary>
    private void firstInit()
    {
        m_UserData = new UserData();
        m_UserData.IsFirst = true;
        // A fresh record starts unmuted at volume 60; unlike createUserData, no volumes are passed
        // to the audio manager here.
        m_UserData.SoundVolume = 60;

        m_UserData.Levels = new Dictionary<string, UserLevelData>();
        m_UserData.Achievements = new List<int>(64);
        // NextLevel mode opens only the first configured level, while FixedNum opens the first
        // OpenLevelNum levels, e.g. 3 opens the first three, which needs at least that many levels
        // in the config.
        int len = 1;

        if (EXConfig.SP.Type == EXLevelAddType.FixedNum)
        {
            len = EXConfig.SP.OpenLevelNum;
        }

        List<LevelVo> levels = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists;
        for (int i = 0; i < len; i++)
        {
            UserLevelData levelData = new UserLevelData();
            levelData.ID = levels[i].ID;
            levelData.Type = 1;

            m_UserData.Levels.Add(levelData.ID, levelData);
        }

        exeSaveUserData();
    }
    /// <summary>
    /// 存在用户数据执行。
    /// </summary>
    private void createUserData()
    {
        string userDataString = SXSaveData.SP.ReadData(m_DataName);
        // LitJson maps the saved JSON back onto a new UserData; fields missing from the JSON keep
        // the values set by UserData's initializers.
        m_UserData = JsonMapper.ToObject<UserData>(userDataString);

        // A muted record sets music and sound to 0; otherwise both use the one stored volume, e.g.
        // 60 for each.
        if (m_UserData.IsSound)
        {
            SXAudioManager.SP.MusicVolume = 0;
            SXAudioManager.SP.SoundVolume = 0;
        }
        else
        {
            SXAudioManager.SP.MusicVolume = m_UserData.SoundVolume;
            SXAudioManager.SP.SoundVolume = m_UserData.SoundVolume;
        }
    }

    /// <summary>
    /// Serialises the whole record and overwrites the save under m_DataName on each call.
    /// </summary>
    private void exeSaveUserData()
    {
        string content = JsonMapper.ToJson(m_UserData);
        SXSaveData.SP.WriteData(m_DataName, content);
    }

    /// <summary>
    /// 解锁某个关卡
    /// </summary>
    public void UnLockLevel(string stageId)
    {
        UserLevelData userLevelData;
        // An existing entry keeps its state, so a cleared level is not reset; the save runs in
        // both cases.
        if (!m_UserData.Levels.TryGetValue(stageId, out userLevelData))
        {
            userLevelData = new UserLevelData();
            userLevelData.ID = stageId;
            userLevelData.Type = 1;
            m_UserData.Levels.Add(userLevelData.ID, userLevelData);
        }

        //保存数据
        SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }

    /// <summary>
    /// 解锁全部关卡
    /// </summary>
    public void UnLockAllLevel()
    {
        // Each level triggers its own save through UnLockLevel.
        foreach (LevelVo levelVo in SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists)
        {
            UnLockLevel(levelVo.ID);
        }
    }
}
