/*
 * Offers energy for a rewarded video. The ad button hides the panel and plays the video; when the
 * callback's first argument is true, the player gains 5 energy. Close only hides.
 */
using UnityEngine;
using SolsaVia;
using UnityEngine.UI;
using UnityEngine.Events;
public class EnergyAdsPanelCtrl : SXUICtrlTemplate<EnergyAdsPanel>
{
    public EnergyAdsPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        m_view.AdsBtn.onClick.AddListener(_Ads);
        m_view.CloseBtn.onClick.AddListener(Hide);
    }

    void _Ads()
    {
        Hide();
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(_AddEnergy);
    }

    void _AddEnergy(string tag, object[] args)
    {
        if ((bool)args[0])
        {
            SXSingleton<EXUserDataManager>.SP.ChangeEnergy(5);
        }
    }
}
