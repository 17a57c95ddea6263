/*
 * A controller for GuidePanel that adds nothing to the base template.
 */
using SolsaVia;

public class GuidePanelCtrl : SXUICtrlTemplate<GuidePanel>
{
    public GuidePanelCtrl(SXUIVo vo) : base(vo)
    {
    }
}
