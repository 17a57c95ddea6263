using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using UnityEngine.Events;
using DG.Tweening;
public class StoryPanelCtrl : SXUICtrlTemplate<StoryPanel>
{
    public StoryPanelCtrl(SXUIVo vo) : base(vo)
    {
    }
    SayTextVo m_text;
    SayVo m_CurSay;
    /// <summary>
    /// 显示文本
    /// </summary>
    int m_textIndex = -1;
    protected override void created()
    {
        base.created();
        m_view.PreBtn.onClick.AddListener(onClickPreBtn);
        m_view.NextBtn.onClick.AddListener(onClickNextBtn);
    }
    protected override void showed()
    {
        base.showed();
        m_textIndex = -1;
        if (m_userData != null)
        {
            // User data must be a boxed int; the cast unboxes it.
            int sayID = (int)m_userData;
            Init(sayID);
        }
        else
        {
            Hide();
        }
    }
    void onClickPreBtn()
    {
        btnClick(false);
    }
    void onClickNextBtn()
    {
        btnClick(true);
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(int sayID)
    {
        m_CurSay = SXSingleton<SayVoCfgMgr>.SP.GetConfig(sayID);
        if (m_CurSay == null)
        {
            Hide();
            return;
        }
        btnClick(true);
    }
    private void btnClick(bool isnext)
    {
        if (isnext)
        {
            m_textIndex++;
            // Every forward step shows Previous, and landing on 0 hides it again. Example: -1 to 0
            // leaves it hidden; 0 to 1 shows it.
            m_view.PreBtn.gameObject.SetActive(true);
        }
        else
        {
            m_textIndex--;
        }

        // Back steps only walk lines of the current SayVo; once nextID has been followed, earlier
        // SayVos cannot be revisited.
        if (m_textIndex == 0)
        {
            m_view.PreBtn.gameObject.SetActive(false);
        }

        //是否退出
        if (m_textIndex < 0)
        {
            Hide();
            return;
        }
        //查询下个对话
        if (m_textIndex >= m_CurSay.sayText.Length)
        {
            m_textIndex = -1;
            if (SXSingleton<SayVoCfgMgr>.SP.GetConfig(m_CurSay.nextID) != null)
            {
                Init(SXSingleton<SayVoCfgMgr>.SP.GetConfig(m_CurSay.nextID).SayID);
            }
            else
            {
                Hide();
            }
        }
        else
        {
            m_text = SXSingleton<SayTextVoCfgMgr>.SP.GetConfig(m_CurSay.sayText[m_textIndex]);
            if (m_text != null)
            {
                // setText fetches the same row again by its SayID.
                setText(m_text.SayID);
            }
            else
            {
                // A missing text row skips the rest of the group and moves to nextID, or closes
                // the panel when there is none.
                m_textIndex = -1;
                if (SXSingleton<SayVoCfgMgr>.SP.GetConfig(m_CurSay.nextID) != null)
                {
                    Init(SXSingleton<SayVoCfgMgr>.SP.GetConfig(m_CurSay.nextID).SayID);
                }
                else
                {
                    Hide();
                }
            }
        }

    }
    /// <summary>
    /// 设置文本
    /// </summary>
    private void setText(int id)
    {
        SayTextVo cfg = SXSingleton<SayTextVoCfgMgr>.SP.GetConfig(id);
        if (cfg != null)
        {
            string color = cfg.Color;
            Color textColor;
            // Any name other than the four listed, null included, falls to the default black.
            switch (color)
            {
                case "black":
                    textColor = Color.black;
                    break;
                case "white":
                    textColor = Color.white;
                    break;
                case "red":
                    textColor = Color.red;
                    break;
                case "green":
                    textColor = Color.green;
                    break;
                default:
                    textColor = Color.black;
                    break;
            }
            m_view.storyText.text = cfg.GetLang(EXHelpUtils.SystemLanguage);
            m_view.storyText.color = textColor;
        }
    }
}
