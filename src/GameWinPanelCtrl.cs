/*
 * Controls the win screen. On show it fills the end text, win image and head from the SayInit
 * passed as user data. It picks one of two sprites for xyg from the head sprite's numeric name,
 * then shows a banner, an interstitial and a sound. The next button either advances to the next
 * level and destroys the panel a frame later, or, for one specific win image, opens
 * GameLastWinPanel and raises LevelWin and GameOver.
 */
using System.Collections;
using UnityEngine;
using SolsaVia;

public class GameWinPanelCtrl : SXUICtrlTemplate<GameWinPanel>
{
    public GameWinPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    { 
        m_view.NextBtn.onClick.AddListener(onClickNext);
    }

    protected override void showed()
    {
        base.showed();
        // Without user data the previous head and win image are kept, and the xyg choice below
        // uses that kept head.
        m_view.endText.enabled = m_userData != null;
        if (m_userData != null)
        {
            SayInit _sayInit = m_userData as SayInit;
            m_view.endText.text = SXSingleton<SayTextVoCfgMgr>.SP.GetConfig(_sayInit.endTextId).GetLang(EXHelpUtils.SystemLanguage);
            m_view.WinImg.sprite = _sayInit.GoImg as Sprite;
            m_view.head.sprite = _sayInit.head as Sprite;
        }
        
        var chosen = false;
        // The head sprite's name must parse as an integer or int.Parse throws. The last digit is
        // name % 10 and the hundreds part is name / 100. xyz is chosen for last digit 4 unless the
        // hundreds part is 9, for any last digit 5, and for last digit 2 when the hundreds part is
        // 10. Example: 1004 → xyz, 904 → xygodd, 1002 → xyz, 302 → xygodd.
        if (int.Parse(m_view.head.sprite.name) % 10 == 4 && int.Parse(m_view.head.sprite.name) / 100 != 9)
        {
            m_view.xyg.sprite = m_view.xyz;
            chosen = true;
        }

        if (int.Parse(m_view.head.sprite.name) % 10 == 5)
        {
            m_view.xyg.sprite = m_view.xyz;
            chosen = true;
        }

        if (int.Parse(m_view.head.sprite.name) % 10 == 2 && int.Parse(m_view.head.sprite.name) / 100 == 10)
        {
            m_view.xyg.sprite = m_view.xyz;
            chosen = true;
        }

        if (!chosen)
        {
            m_view.xyg.sprite = m_view.xygodd; 
        }
        
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, m_view.AdsBox.transform.position, Camera.main);
        EXADSManager.ShowInterstitial();
        SXAudioManager.SP.PlaySound(m_view.audioClip, false);
        m_userData = null;
    }
    
    /// <summary>
    /// The base teardown runs first, then the banner is hidden.
    /// </summary>
    protected override void destoryed()
    {
        base.destoryed();
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
    }
    
    // use 关卡选择界面
    void onClickHome()
    {
        SXSingleton<LevelManager>.SP.BackLevelScene();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    // use 下一关
    void onClickNext()
    {
        // Matching this exact sprite name takes the final-level path: the panel is only hidden,
        // not destroyed, and no next level is loaded.
        if (m_view.WinImg.sprite.name == "jbcqdnrm_d45_bing")
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.GameLastWinPanel);
            this.Hide();
            SXEventManager.SP.ExecuteEvent(EXEvent.LevelWin);
            SXEventManager.SP.ExecuteEvent(EXEvent.GameOver);
        }
        else
        { 
        SXSingleton<WordTGameCtrl>.SP.NextLevel();

        this.Hide();
        SXDirector.SP.StartCoroutine(delayClose());
        }
    }

    // use 重新挑战
    void onClickReset()
    {
        SXSingleton<WordTGameCtrl>.SP.Replay();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    /// <summary>
    /// Destroying at frame end lets the current click handler return before GameWinPanel is
    /// removed.
    /// </summary>
    IEnumerator delayClose()
    {
        yield return new WaitForEndOfFrame();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestory, EXUIConfig.GameWinPanel);
    }
}
