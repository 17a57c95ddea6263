/*
 * Shows a paged list of answer hints for the current level. Each time the panel is shown it loads
 * the answer group keyed by the level's AnswerID and pops the box in from zero scale with a 0.3
 * second OutBack tween. The previous and next buttons step m_page, which holds the current page.
 * Every page change runs updatePageBtn before updateTip, so the index is clamped into range before
 * it is used to read the list. Each page sets a sprite loaded from Resources and the text in the
 * system language.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using UnityEngine.Events;
using DG.Tweening;

public class AnswerPanelCtrl : SXUICtrlTemplate<AnswerPanel>
{
    int m_page;
    List<AnswerVo> m_Lists;
    public AnswerPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();
        // m_page is set to 0 only here, not on each show, so reopening the panel keeps the last
        // page; updatePageBtn clamps it against the newly loaded group.
        m_page = 0;
        m_view.NextBtn.onClick.AddListener(onClickNextBtn);
        m_view.PreBtn.onClick.AddListener(onClickPreBtn);
    }

    protected override void showed()
    {
        base.showed();
        LevelVo vo = SXSingleton<LevelManager>.SP.CurLevelVo;
        m_Lists = SXSingleton<AnswerVoCfgMgr>.SP.GetGroup(vo.AnswerID);
        // The clamp must come before updateTip, because the group loaded for this level may be
        // shorter than the page left over from an earlier show.
        updatePageBtn();
        updateTip();
        m_view.Box.localScale = Vector3.zero;
        m_view.Box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }

    protected override void destoryed()
    {
        base.destoryed();
        m_Lists = null;
    }

    void onClickPreBtn()
    {
        // A step past either end is pulled back by the clamp in updatePageBtn before updateTip
        // reads m_Lists.
        m_page--;
        updatePageBtn();
        updateTip();
    }

    void onClickNextBtn()
    {
        m_page++;
        updatePageBtn();
        updateTip();
    }

    /// <summary>
    /// 刷新按钮显示
    /// </summary>
    void updatePageBtn()
    {
        // Example with 3 entries: page 0 shows only Next, page 2 shows only Previous, page 1 shows
        // both, and a stale page 5 is set back to 2. With one entry or fewer, both buttons hide
        // and the page is pinned to 0.
        int len = m_Lists.Count;
        if (len <= 1)
        {
            m_page = 0;
            m_view.NextBtn.gameObject.SetActive(false);
            m_view.PreBtn.gameObject.SetActive(false);
        }
        else
        {
            if (m_page <= 0)
            {
                m_page = 0;
                m_view.NextBtn.gameObject.SetActive(true);
                m_view.PreBtn.gameObject.SetActive(false);
            }
            else if (m_page >= len - 1)
            {
                m_page = len - 1;
                m_view.NextBtn.gameObject.SetActive(false);
                m_view.PreBtn.gameObject.SetActive(true);
            }
            else
            {
                m_view.NextBtn.gameObject.SetActive(true);
                m_view.PreBtn.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 刷新内容
    /// </summary>
    void updateTip()
    {
        AnswerVo vo = m_Lists[m_page];
        m_view.TipImg.sprite = Resources.Load<Sprite>(vo.TipImg);
        m_view.TipText.text = vo.GetLang(EXHelpUtils.SystemLanguage);
    }
}
