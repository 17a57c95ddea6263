/*
 * Drives the story choices of the current level. InitStory finds the given dialogue ID in the
 * chapter's Describe list and keeps its position. That index selects the matching entries from the
 * chapter's other arrays: correct choice, win and lose texts, images and head sprites. SelectItem
 * judges a pick, NextLevel moves to the next dialogue or level, and the remaining methods reopen
 * panels, so InitStory must run before any of them.
 */
using SolsaVia;
using UnityEngine;

public class WordTGameCtrl : SXSingleton<WordTGameCtrl>
{
    private string m_CurLevel;//关卡名字
    private ChapterVo m_cptvo;//章节文件表
    private LevelVo m_levelvo;//关卡信息
    private int m_CurDesId;//当前剧情编号
    private int m_CurWinId;//正确的选项
    public int m_index;//极速剧情
    public void InitStory(int sayId)
    {

        m_CurLevel = LevelManager.SP.CurLevelVo.ID;//1.获取当前关卡
        m_cptvo = ChapterVoCfgMgr.SP.GetConfig(m_CurLevel);//2.跳转到章节
        m_levelvo = LevelVoCfgMgr.SP.GetConfig(m_CurLevel);//3.找到下一个章节
        m_CurDesId = sayId;//4.当前剧情编号
        // sayId must be in Describe; otherwise IndexOf returns -1 and the NextId lookup below
        // throws.
        m_index = System.Array.IndexOf(m_cptvo.Describe, m_CurDesId);//5.判断下一个剧情并显示
        m_CurWinId = m_cptvo.NextId[m_index];//6.得到对于的选项
        SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateTipBtn);//更新
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, WordGameUIConfig.StoryPanel, m_CurDesId);

        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.StoryPanel);




    }
    public int GetCurWinID
    {
        get
        {

            return m_CurWinId;
        }
    }

    public void SelectItem(SayInit sayInit)
    {

        // A right pick shows the win panel with that step's win text. A wrong one costs 2 energy,
        // floored at 0 by ChangeEnergy, and shows the lose panel.
        if (sayInit.sayId == m_CurWinId)
        {

            sayInit.endTextId = m_cptvo.WinText[m_index];
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, EXUIConfig.GameWinPanel, sayInit);
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameWinPanel);




        }
        else
        {
            // A single lose text serves every step; otherwise the lose text is picked per step.
            if (m_cptvo.LoseText.Length == 1)
            {
                sayInit.endTextId = m_cptvo.LoseText[0];
            }
            else
            {
                sayInit.endTextId = m_cptvo.LoseText[m_index];
            }

            EXUserDataManager.SP.ChangeEnergy(-2);

            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, EXUIConfig.GameLosePanel, sayInit);
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameLosePanel);

        }

        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.ChangePanel);



    }
    public void NextLevel()
    {

        // At the last dialogue, e.g. index 2 of three, the level ends and the next chapter starts.
        // Otherwise progress is saved with the next ID, e.g. from index 0 of [101,102,103] it
        // stores 102 and shows it.
        if (m_index == m_cptvo.Describe.Length - 1)
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.LevelWin);
            SXEventManager.SP.ExecuteEvent(EXEvent.GameOver);
            LevelManager.SP.NextLevel();
            // m_levelvo still holds the level just finished, so its NextID picks the chapter to
            // start.
            NextLevelStory();

        }
        else
        {
            EXUserDataManager.SP.ChangeLevelDataPlan(m_CurLevel, m_cptvo.Describe[++m_index]);

            InitStory(m_cptvo.Describe[m_index]);
        }
    }
    public void GoTip()
    {
        SayInit sayInit = new SayInit();
        sayInit.sayId = m_CurWinId;
        sayInit.GoImg = Resources.Load<Sprite>("go/" + m_cptvo.WinTexture[m_index]);
        sayInit.head = Resources.Load<Sprite>("head/" + m_cptvo.HEAD[m_index]);
        // The scene must hold an object named with the correct choice ID, the same naming
        // HideOther relies on.
        sayInit.point = GameObject.Find(m_CurWinId.ToString()).transform.position;
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, WordGameUIConfig.ChangePanel, sayInit);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.ChangePanel);




    }
    private bool NextLevelStory()
    {



        // An empty NextID means there is no further chapter, so no story is started.
        if (m_levelvo.NextID == "")
        {
            return false;
        }
        else
        {
            InitStory(ChapterVoCfgMgr.SP.GetConfig(m_levelvo.NextID).Describe[0]);
        }

        return true;
    }
    public void Replay()
    {

        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, WordGameUIConfig.StoryPanel, m_CurDesId);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.StoryPanel);




    }
    public void ReSwitch()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.ChangePanel);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.StagePanel);


    }
}
