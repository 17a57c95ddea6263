/*
 * Places a marker at the chosen point and shows a confirm button near it. Confirming hides the
 * panel and passes the SayInit user data to WordTGameCtrl.SelectItem. created records the button's
 * starting world position and rect size. On each show, TipClick builds the marker once and places
 * it at SayInit.point. When the point still holds its default (-10000, 0), TipClick first checks
 * energy, then uses the first touch converted to world space. setOkBtnPoint then moves the button,
 * and showed's own y test runs last.
 */
using UnityEngine;
using SolsaVia;
using UnityEngine.Events;
using UnityEngine.UI;
public class ChangePanelCtrl : SXUICtrlTemplate<ChangePanel>
{
    GameObject pfb;
    //中心点
    Vector2 clickPoint;
    //Button Rect
    Vector3 orBtnRectPoint;
    //按钮宽高
    Vector2 btnRectSize;
    //Prefab高宽
    Vector2 pfbWH;
    public ChangePanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        m_view.okBtn.onClick.AddListener(OnClick);
        // The recorded starting position and rect size are reused by every later setOkBtnPoint
        // call.
        orBtnRectPoint = m_view.okBtn.transform.position;
        btnRectSize = m_view.okBtn.GetComponent<RectTransform>().rect.size;
    }
    protected override void showed()
    {
        TipClick();
        // Runs after TipClick, so it overrides the button placement chosen by setOkBtnPoint. A
        // marker at or below y = -3.2 gets the button 1.5 units above it; any other marker gets it
        // 1.5 units below.
        if (pfb.transform.position.y <= -3.2f)
        {
            m_view.okBtn.transform.position = pfb.transform.position + new Vector3(0, 1.5f, 0);
        }
        else
        {
            m_view.okBtn.transform.position = pfb.transform.position + new Vector3(0, -1.5f, 0);
        }
    }
    /// <summary>
    /// 不同UI入口 弹出时间点不同
    /// </summary>
    public void TipClick()
    {
        // The marker is instantiated only once per controller and reused after that. pfbWH takes
        // its BoxCollider2D size for the overlap test in setOkBtnPoint.
        if (pfb == null)
        {
            pfb = GameObject.Instantiate(m_view.prefab);
            pfbWH = pfb.GetComponent<BoxCollider2D>().size;
        }
        pfb.SetActive(false);
        if (m_userData != null)
        {
            SayInit sayInit = m_userData as SayInit;
            clickPoint = sayInit.point;
            // The SayInit default point means no point was supplied. In that case, energy below 2
            // opens EnergyAdsPanel and hides this panel, and the marker stays inactive.
            if (clickPoint == new Vector2(-10000, 0))
            {
                if (SXSingleton<EXUserDataManager>.SP.GetEnergy < 2)
                {
                    SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.EnergyAdsPanel);
                    Hide();
                    return;
                }

                // Reads the first active touch and converts it from screen to world space with the
                // main camera.
                clickPoint = Input.GetTouch(0).position;
                clickPoint = Camera.main.ScreenToWorldPoint(clickPoint);
            }
            pfb.transform.position = clickPoint;
            pfb.SetActive(true);
            setOkBtnPoint();
        }
    }

    public void OnClick()
    {
        // The panel hides first; the SayInit is then read from user data and handed to SelectItem.
        Hide();
        if (m_userData != null)
        {
            SayInit sayInit = m_userData as SayInit;
            SXSingleton<WordTGameCtrl>.SP.SelectItem(sayInit);
        }
    }
    private void setOkBtnPoint()
    {
        // Pixel sizes are divided by 100 to compare with the world-space click point. Example: a
        // 200x80 button gives 2 x 0.8. With a 1x1 marker and a recorded x/100 of 0, any click x
        // from -1.5 to 1.5 counts as overlapping on that axis.
        float btnW = btnRectSize.x / 100;
        float btnH = btnRectSize.y / 100;
        if (clickPoint.x >= orBtnRectPoint.x / 100 - btnW / 2 - pfbWH.x / 2 &&
            clickPoint.x <= orBtnRectPoint.x / 100 + btnW / 2 + pfbWH.x / 2 &&
            clickPoint.y >= orBtnRectPoint.y / 100 - btnH / 2 - pfbWH.y / 2 &&
            clickPoint.y <= orBtnRectPoint.y / 100 + btnH / 2 + pfbWH.y / 2)
        {
            //如果在图内部则更换位置
            m_view.okBtn.transform.position = new Vector2(orBtnRectPoint.x, clickPoint.y + btnH + 0.25f);
        }
        else
        {
            // Without overlap, the recorded point is written back as a local position.
            m_view.okBtn.transform.localPosition = orBtnRectPoint;
        }
    }
    protected override void hided()
    {
        if (pfb != null)
        {
            // The marker is only deactivated, so TipClick can reuse it on the next show.
            pfb.SetActive(false);
        }
    }
}
