/*
 * Controller for the in-game HUD. On creation it subscribes to HUD events and makes its own
 * transform the drag layer for items. It wires the stage, tip, home, menu and story buttons and
 * shows the level number. Stage switching hides the stage button box under a mask bit. The box
 * stays hidden until every bit set in m_VisbleTag has been cleared by a show event with the same
 * mask. Tips cost a rewarded ad and are recorded per level and stage before being applied.
 */
using SolsaVia;
using UnityEngine.UI;
using UnityEngine;

public class GameUICtrl : SXUICtrlTemplate<GameUI> {
    public GameUICtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        m_VisbleTag = 0;
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_UpdateStageBtn, onUpdateStageBtn, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_UpdateTipBtn, onUpdateTipBtn, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_VisbleStageBtnBox, onVisbleStageBtnBox, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_AddChild, onAddChild, this);
        SXEventManager.SP.AddEvent(EXEvent.GameTouchBan, onGameTouchBan, this);
        // ItemDragLayer stays pointed at this view until destoryed resets it to null.
        EXHelpUtils.ItemDragLayer = m_view.transform as RectTransform;

        m_view.PreStageBtn.onClick.AddListener(onClickPreStage);
        m_view.NextStageBtn.onClick.AddListener(onClickNextStage);
        m_view.StoryBtn.onClick.AddListener(onClickHome);
        m_view.TipBtn.onClick.AddListener(onClickTipBtn);
        // The menu button replays the stage, not the settings panel.
        m_view.MenuBtn.onClick.AddListener(onClickReplay);
        
        m_view.StoryBtn2.onClick.AddListener(onClickStory);

        // Order is zero-based, so the first level shows as 1.
        m_view.LevelTxt.text = "" + (SXSingleton<LevelManager>.SP.CurLevelVo.Order + 1);
        
    }
    // use 关卡选择界面
    void onClickHome()
    {
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.ChangePanel);
        SXDirector.SP.LoadScene("Welcome");
    }

    // use 重新挑战
    void onClickReplay()
    {
        SXSingleton<WordTGameCtrl>.SP.ReSwitch();
        m_view.resetBool();
    }

    void onClickMenuBtn()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
    }

    // use 提示
    void onClickTipBtn()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(_onTipHandle);
    }

    void _onTipHandle(string tag, object[] args)
    {
        bool isAds = (bool)args[0];
        if (isAds)
        {
            goTip();
        }
    }

    /// <summary>
    /// Marks the current stage's tip as used in user data before GoTip applies it, so
    /// onUpdateTipBtn and TipPanelCtrl see it as unlocked.
    /// </summary>
    void goTip()
    {
        LevelVo _levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataTip(_levelVo.ID, SXSingleton<WordTGameCtrl>.SP.m_index);
        SXSingleton<WordTGameCtrl>.SP.GoTip();
    }

    /// <summary>
    /// Both stage buttons get enabled set to exactly the flag passed in args[0].
    /// </summary>
    void onGameTouchBan(string tag, params object[] args)
    {
        bool isBan = (bool)args[0];
        m_view.PreStageBtn.enabled = m_view.NextStageBtn.enabled = isBan;
    }

    protected override void destoryed()
    {
        EXHelpUtils.ItemDragLayer = null;
        SXEventManager.SP.RemoveAllEvent(this);
    }

    // use 切换至下一关
    void onClickNextStage()
    {
        onVisbleStageBtnBox(null, false, EXHelpUtils.StageVisbleBox_Switch_Mask);
        SXEventManager.SP.ExecuteEvent(EXEvent.ChangeStage, 1);
    }

    //打开游戏故事界面
    void onClickStory()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.StoryPanel);
    }

    // use 切换至上一关
    void onClickPreStage()
    {
        onVisbleStageBtnBox(null, false, EXHelpUtils.StageVisbleBox_Switch_Mask);
        SXEventManager.SP.ExecuteEvent(EXEvent.ChangeStage, -1);
    }

    /// <summary>
    /// args[0] selects the pair: 0 shows only Next, 1 both, 2 only Previous, and any other value
    /// hides both.
    /// </summary>
    void onUpdateStageBtn(string tag, params object[] args)
    {
        int btnType = (int)args[0];
        switch (btnType)
        {
            case 0:
                m_view.PreStageBtn.gameObject.SetActive(false);
                m_view.NextStageBtn.gameObject.SetActive(true);
                break;

            case 1:
                m_view.PreStageBtn.gameObject.SetActive(true);
                m_view.NextStageBtn.gameObject.SetActive(true);
                break;

            case 2:
                m_view.PreStageBtn.gameObject.SetActive(true);
                m_view.NextStageBtn.gameObject.SetActive(false);
                break;

            default:
                m_view.PreStageBtn.gameObject.SetActive(false);
                m_view.NextStageBtn.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// With no saved data for the level the sprite is left as is; otherwise TipLight marks a stage
    /// whose tip is already unlocked.
    /// </summary>
    void onUpdateTipBtn(string tag, params object[] args)
    {
        UserLevelData _levelData = SXSingleton<EXUserDataManager>.SP.GetLevelData(SXSingleton<LevelManager>.SP.CurLevelVo.ID);
        if (_levelData == null)
        {
            return;
        }

        m_view.TipBtn.GetComponent<Image>().sprite = _levelData.IsTip[SXSingleton<WordTGameCtrl>.SP.m_index] ? m_view.TipLight : m_view.Default;
    }

    /// <summary>
    /// Bit mask of reasons the stage button box is hidden; 0 means no reason left and the box is
    /// shown.
    /// </summary>
    int m_VisbleTag;

    /// <summary>
    /// args are (bool show, int mask). Show clears the mask bits, hide sets them. Example: hiding
    /// with 1 then 2 makes 3; showing with 1 leaves 2, so the box stays hidden until 2 is also
    /// cleared.
    /// </summary>
    void onVisbleStageBtnBox(string tag, params object[] args)
    {
        bool isShow = (bool)args[0];
        int mask = (int)args[1];

        if (isShow)
        {
            m_VisbleTag &= ~mask;
        }
        else
        {
            m_VisbleTag |= mask;
        }

        m_view.StageBtnBox.SetActive(m_VisbleTag == 0);
    }

    // 添加子节点
    void onAddChild(string tag, params object[] args)
    {
        SXUIBaseView node = args[0] as SXUIBaseView;
        node.transform.SetParent(m_view.transform, false);
    }

    private bool m_animPlay;
}
