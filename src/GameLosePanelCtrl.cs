/*
 * Controls the lose screen. On show it fills the end text from the SayInit passed as user data and
 * shows a banner at AdsBox, an interstitial and a sound. Its buttons replay the level or unlock a
 * tip through a rewarded ad, and an energy ad grants 5 energy. Replaying and a watched tip ad both
 * close the panel one frame later. It also adopts nodes sent by the add-child event while it
 * exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SolsaVia;

public class GameLosePanelCtrl : SXUICtrlTemplate<GameLosePanel> 
{
    public GameLosePanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_AddChild, onAddChild, this);
        SXEventManager.SP.AddEvent(EXEvent.ShowRectADS, onShowRectADS, this);
        m_view.ResetBtn.onClick.AddListener(onClickReset);
        m_view.TipBtn.onClick.AddListener(onClickTip);
        m_view.energyBtn.onClick.AddListener(EnergyOnclick);
    }

    private void EnergyOnclick()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onADDEnergyAds);
    }
    
    void onADDEnergyAds(string tag, object[] args)
    {
        bool isAds = (bool)args[0];
        if (isAds)
        {
            SXSingleton<EXUserDataManager>.SP.ChangeEnergy(5);
        }
    }

    protected override void showed()
    {
        base.showed();
        // The end text shows only when user data was set before this show; clearing m_userData at
        // the end means a later show without new data hides it.
        m_view.EndText.enabled = m_userData != null;
        if (m_userData != null)
        {
            SayInit _sayInit = m_userData as SayInit;
            m_view.EndText.text = SXSingleton<SayTextVoCfgMgr>.SP.GetConfig(_sayInit.endTextId).GetLang(EXHelpUtils.SystemLanguage);
        }
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, m_view.AdsBox.transform.position, Camera.main);
        EXADSManager.ShowInterstitial();
        SXAudioManager.SP.PlaySound(m_view.audioClip, false);
        m_userData = null;
    }

    /// <summary>
    /// The banner is hidden and every event registered with this controller as owner is removed, so
    /// the add-child and banner events stop reaching it.
    /// </summary>
    protected override void destoryed()
    {
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
        SXEventManager.SP.RemoveAllEvent(this);
        base.destoryed();
    }
    
    // use 关卡选择界面
    void onClickHome()
    {
        SXSingleton<LevelManager>.SP.BackLevelScene();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    // use 重新挑战
    void onClickReset()
    {
        SXSingleton<WordTGameCtrl>.SP.Replay();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    // use 提示
    void onClickTip()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onTipAds);
    }

    /// <summary>
    /// The coroutine runs on the timer object, so the destroy still happens even though this panel
    /// is the one being closed.
    /// </summary>
    void onTipAds(string tag, params object[] args)
    {
        bool isAds = (bool)args[0];
        if (isAds)
        {
            SXSingleton<WordTGameCtrl>.SP.GoTip();
            WordGameTool.SP.timer.StartCoroutine(delayClose());
        }
    }

    /// <summary>
    /// Re-shows the rectangle banner at AdsBox's current position when ShowRectADS is raised.
    /// </summary>
    void onShowRectADS(string tag, params object[] args)
    {
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, m_view.AdsBox.transform.position, Camera.main);
    }

    // 添加子节点
    void onAddChild(string tag, params object[] args)
    {
        SXUIBaseView node = args[0] as SXUIBaseView;
        node.transform.SetParent(m_view.transform, false);
    }

    /// <summary>
    /// Waiting for the end of the frame lets the click or ad callback finish before UIDestory
    /// removes GameLosePanel.
    /// </summary>
    IEnumerator delayClose()
    {
        yield return new WaitForEndOfFrame();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestory, EXUIConfig.GameLosePanel);
    }
}
