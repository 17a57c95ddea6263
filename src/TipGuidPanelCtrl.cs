/*
 * Tip panel for one question of the current level. User data carries the question index, and the
 * stored IsTip flag for that index decides which button shows: ads when locked, get-answer when
 * unlocked. A rewarded video watched through unlocks the tip, using WordTGameCtrl's m_index, and
 * swaps the buttons. Get-answer hides the panel and calls GoTip.
 */
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using UnityEngine.Events;
public class TipGuidPanelCtrl : SXUICtrlTemplate<TipGuidPanel>
{
    SXEventHandler m_handler;

    public TipGuidPanelCtrl(SXUIVo vo) : base(vo)
    {
    }
    protected override void created()
    {
        m_view.AdsBtn.onClick.AddListener(GetADs);
        m_view.GetAnswerBtn.onClick.AddListener(GetAnswer);
    }

    protected override void showed()
    {
        base.showed();
        LevelVo vo = SXSingleton<LevelManager>.SP.CurLevelVo;
        UserLevelData data = SXSingleton<EXUserDataManager>.SP.GetLevelData(vo.ID);
        if (m_userData != null)
        {
            // The index must lie within data.IsTip. Showing without user data hides the panel
            // immediately.
            int index = (int)m_userData;
            updateTip(data.IsTip[index]);
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    /// <param name="isTip"></param>
    void updateTip(bool isTip)
    {
        // Exactly one of the two buttons is active after each call.
        if (isTip == false)
        {
            m_view.GetAnswerBtn.gameObject.SetActive(false);
            m_view.AdsBtn.gameObject.SetActive(true);
        }
        else
        {
            m_view.AdsBtn.gameObject.SetActive(false);
            m_view.GetAnswerBtn.gameObject.SetActive(true);
        }
    }

    void GetADs()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(_onTipHandle);
    }
    void _onTipHandle(string tag, object[] args)
    {
        // args[0] is cast to bool as the reward result; only true unlocks.
        if ((bool)args[0])
        {
            unlockTip();
        }
    }

    void unlockTip()
    {
        LevelVo vo = SXSingleton<LevelManager>.SP.CurLevelVo;
        // The unlocked index comes from WordTGameCtrl.m_index, not from the user data read in
        // showed.
        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataTip(vo.ID, SXSingleton<WordTGameCtrl>.SP.m_index);
        updateTip(true);
    }
    void GetAnswer()
    {
        Hide();
        SXSingleton<WordTGameCtrl>.SP.GoTip();
    }
}
