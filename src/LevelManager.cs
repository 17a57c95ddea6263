using System;
using SolsaVia;
using UnityEngine;

/// <summary>
/// Keeps the current level, moves to the next one and answers the win, stage-change and
/// story-start events.
/// </summary>
public class LevelManager : SXSingleton<LevelManager>
{
    /// <summary>
    /// Called when NextLevel finds no next level.
    /// </summary>
    public Action LevelOverAction;

    private LevelVo m_CurLevelVo;

    /// <summary>
    /// A null level starts at the first row of LevelVoCfgMgr, read once the tables are loaded.
    /// </summary>
    public void Init(LevelVo startLevel)
    {
        m_CurLevelVo = startLevel;
        SXEventManager.SP.AddEvent(EXEvent.LevelWin, onLevelWin, this);
        SXEventManager.SP.AddEvent(EXEvent.ChangeStage, onChangeStage, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_UpdateTipBtn, onUpdateStageBtn, this);
    }

    public LevelVo CurLevelVo
    {
        get
        {
            if (m_CurLevelVo == null)
            {
                m_CurLevelVo = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists[0];
            }
            return m_CurLevelVo;
        }
    }

    public void NextLevel()
    {
        if (string.IsNullOrEmpty(CurLevelVo.NextID))
        {
            LevelOverAction?.Invoke();
            return;
        }
        m_CurLevelVo = SXSingleton<LevelVoCfgMgr>.SP.GetConfig(CurLevelVo.NextID);
    }

    /// <summary>
    /// 返回关卡选择场景
    /// </summary>
    public void BackLevelScene()
    {
        SXDirector.SP.LoadScene("Welcome");
    }

    /// <summary>
    /// The index of the chapter's last open stage: every stage once the level is cleared,
    /// otherwise up to the saved SayId, and at least the first.
    /// </summary>
    public int GetOpenStageIndex(ChapterVo chapter)
    {
        UserLevelData levelData = SXSingleton<EXUserDataManager>.SP.GetLevelData(chapter.ChapterID);
        if (levelData != null && levelData.Type == 2)
        {
            return chapter.Describe.Length - 1;
        }
        return Math.Max(0, Array.IndexOf(chapter.Describe, levelData == null ? 0 : levelData.SayId));
    }

    void onLevelWin(string tag, params object[] args)
    {
        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataType(CurLevelVo.ID);
    }

    /// <summary>
    /// args[0] is -1 or 1: the story moves to that open stage and the stage buttons show again.
    /// </summary>
    void onChangeStage(string tag, params object[] args)
    {
        ChapterVo chapter = SXSingleton<ChapterVoCfgMgr>.SP.GetConfig(CurLevelVo.ID);
        int index = Mathf.Clamp(SXSingleton<WordTGameCtrl>.SP.m_index + (int)args[0], 0, GetOpenStageIndex(chapter));
        SXSingleton<WordTGameCtrl>.SP.InitStory(chapter.Describe[index]);
        SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_VisbleStageBtnBox, true, EXHelpUtils.StageVisbleBox_Switch_Mask);
    }

    /// <summary>
    /// InitStory raises UpdateTipBtn on every story start: the toolbar shows the stage buttons
    /// that fit the current stage among the open ones: 0 only Next, 1 both, 2 only Pre, 3 none.
    /// </summary>
    void onUpdateStageBtn(string tag, params object[] args)
    {
        int open = GetOpenStageIndex(SXSingleton<ChapterVoCfgMgr>.SP.GetConfig(CurLevelVo.ID));
        int index = SXSingleton<WordTGameCtrl>.SP.m_index;
        int btnType = index < open ? (index > 0 ? 1 : 0) : (index > 0 ? 2 : 3);
        SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateStageBtn, btnType);
    }
}
