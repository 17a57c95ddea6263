/*
 * Controls the tip panel for the current stage. Each show reads the saved tip flag for this stage
 * and the answer flag for the level, then pops the box in. A rewarded ad unlocks the tip and shows
 * its text. A second ad, allowed only once the tip is unlocked, unlocks the answer and opens
 * AnswerPanel. Unlocks are written to user data before the view updates.
 */
using SolsaVia;
using DG.Tweening;

public class TipPanelCtrl : SXUICtrlTemplate<TipPanel>
{
    public TipPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();

        m_view.getTipBtn.onClick.AddListener(onClickGetTip);
        m_view.getAnswerBtn.onClick.AddListener(onClickGetAnswer);
        m_view.showAnswerBtn.onClick.AddListener(onShowAnswer);
    }
    
    protected override void showed()
    {
        base.showed();

        LevelVo _levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
        // Saved level data must exist here: IsTip is read without a null check and is indexed by
        // the stage index.
        UserLevelData _levelData = SXSingleton<EXUserDataManager>.SP.GetLevelData(_levelVo.ID);

        //是提示
        updateTip(_levelData.IsTip[SXSingleton<WordTGameCtrl>.SP.m_index], _levelVo.AnswerID);
        updateAnswer(_levelData.IsAnswer);

        m_view.box.localScale = UnityEngine.Vector3.zero;
        m_view.box.DOScale(UnityEngine.Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }

    /// <summary>
    /// AnswerPanel is shown before this panel hides.
    /// </summary>
    void onShowAnswer()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.AnswerPanel);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, this.m_uivo.UIID);
    }

    void onClickGetAnswer()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onAnswerHandle);
    }

    /// <summary>
    /// The answer is saved to user data, then the buttons switch and AnswerPanel opens straight
    /// away.
    /// </summary>
    void onAnswerHandle(string tag, object[] args)
    {
        bool isAds = (bool)args[0];
        if (isAds)
        {
            LevelVo _levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataAnswer(_levelVo.ID);

            updateAnswer(true);
            onShowAnswer();
        }
    }

    void onClickGetTip()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onTipHandle);
    }

    void onTipHandle(string tag, object[] args)
    {
        bool isAds = (bool)args[0];
        if (isAds)
        {
            LevelVo _levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataTip(_levelVo.ID, SXSingleton<WordTGameCtrl>.SP.m_index);

            updateTip(true, _levelVo.AnswerID);
        }
    }

    /// <summary>
    /// The tip text comes from the TipVo config keyed by the level's AnswerID. Unlocking the tip
    /// also unlocks the get-answer button.
    /// </summary>
    void updateTip(bool isTip, int answerID)
    {
        if (isTip)
        {
            TipVo _config = SXSingleton<TipVoCfgMgr>.SP.GetConfig(answerID);
            m_view.tipTxt.text = _config.GetLang(EXHelpUtils.SystemLanguage);
        }

        m_view.tipBox.SetActive(isTip);
        m_view.getTipBtn.gameObject.SetActive(!isTip);

        banAnswerBtn(isTip);
    }

    void updateAnswer(bool isAnswer)
    {
        m_view.getAnswerBtn.gameObject.SetActive(!isAnswer);
        m_view.showAnswerBtn.gameObject.SetActive(isAnswer);
    }

    /// <summary>
    /// Until a tip is unlocked, the get-answer button is not interactable and every SXImageGray
    /// under it is grey.
    /// </summary>
    void banAnswerBtn(bool isTip)
    {
        m_view.getAnswerBtn.interactable = isTip;
        SXImageGray[] _arr = m_view.getAnswerBtn.GetComponentsInChildren<SXImageGray>();
        for (int i = _arr.Length - 1; i >= 0; i--)
        {
            _arr[i].IsGray = !isTip;
        }
    }
}
