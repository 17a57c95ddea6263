/*
 * Final win panel. Showing it hides both banner ad slots and clears user data. The return button
 * sends the player back to the level scene, and this panel is destroyed at the end of that frame
 * by a coroutine started on SXDirector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using UnityEngine.Events;

public class GameLastWinPanelCtrl : SXUICtrlTemplate<GameLastWinPanel>
{
    public GameLastWinPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        m_view.returnBtn.onClick.AddListener(onClickHome);
    }

    protected override void showed()
    {
        base.showed();
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
        m_userData = null;
    }

    protected override void destoryed()
    {
        base.destoryed();

    }

    /// <summary>
    /// 返回主界面
    /// </summary>
    void onClickHome()
    {
        SXSingleton<LevelManager>.SP.BackLevelScene();
        // Destruction waits until WaitForEndOfFrame, after BackLevelScene has run in this frame.
        SXDirector.SP.StartCoroutine(delayClose());
    }
    void onClickNext()
    {
        SXSingleton<WordTGameCtrl>.SP.NextLevel();
        // Unlike the other two paths, this one only hides the panel and does not destroy it.
        Hide();
    }
    void onClickReset()
    {
        // Replay uses the same end-of-frame destroy as the return path.
        SXSingleton<WordTGameCtrl>.SP.Replay();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    IEnumerator delayClose()
    {
        yield return new WaitForEndOfFrame();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestory, WordGameUIConfig.GameLastWinPanel);
    }
}
