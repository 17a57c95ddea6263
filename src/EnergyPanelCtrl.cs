/*
 * Drives the energy counter: on creation it grants one energy per whole hour since the stored
 * LastTime, up to a cap of 20. It then restamps LastTime and wires the add button to a rewarded ad
 * worth 5 energy. While energy is under 20, a repeating 180-second countdown named LastTimeName
 * adds one energy each time it ends. LastTime is shared with EnergyPanel, which stamps it on quit,
 * and with the foreground handler here.
 */
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using System;

public class EnergyPanelCtrl : SXUICtrlTemplate<EnergyPanel>
{
    public static readonly string LastTimeName = "LastTime";
    
    public EnergyPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();

        DateTime dt = DateTime.UtcNow;
        // Whole UTC seconds since 1970.
        long currentTime = (dt.Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond;
        // A LastTime of 0 means no stamp has been saved yet, so nothing is refilled.
        if (SXSingleton<EXUserDataManager>.SP.LastTime !=0)
        {
            currentTime -= SXSingleton<EXUserDataManager>.SP.LastTime;
            // Integer division keeps only full hours: 7199 seconds away gives 1, and 3599 gives 0.
            currentTime /= TimeSpan.SecondsPerHour;
        }
        else
        {
            currentTime = 0;
        }
        int length = (int)currentTime;

        // The refill is clamped to the cap of 20. Energy 18 with 5 hours away adds only 2, and
        // energy already above 20 gets nothing and keeps what it has.
        if (length + SXSingleton<EXUserDataManager>.SP.GetEnergy >= 20)
        {
            length = Math.Max(0, 20 - SXSingleton<EXUserDataManager>.SP.GetEnergy);
        }
        SXSingleton<EXUserDataManager>.SP.ChangeEnergy(length);
        // The hours are granted once: the stamp moves to now, so the next creation counts from here.
        SXSingleton<EXUserDataManager>.SP.LastTime = (dt.Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond;

        // Coming back to the foreground moves the stamp to now, so a later creation counts hours
        // only from that moment.
        SXEventManager.SP.AddEvent(SXDirector.Application_EnterForeground, _onEnterForeground, this);
        m_view.AddEnergyBtn.onClick.AddListener(BtnOnclick);
        SXEventManager.SP.AddEvent(WordPlugins.RefreshEnergy, _onRefresh, this);
        init();
    }

    void _onEnterForeground(string tag, params object[] args)
    {
         DateTime dt = DateTime.UtcNow;
         SXSingleton<EXUserDataManager>.SP.LastTime = (dt.Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond;
    }

    protected override void showed()
    {
        init();
    }
    
    void init()
    {
        RefreshData();
    }

    private void _onRefresh(string target, object[] args)
    {
        RefreshData();
    }
    private void BtnOnclick()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onADDEnergyAds);
    }
    
    /// <summary>
    /// args[0] is the ad result flag; only a completed ad grants the 5 energy.
    /// </summary>
    void onADDEnergyAds(string tag, object[] args)
    {
        bool isAds = (bool)args[0];
        if (isAds)
        {
            SXSingleton<EXUserDataManager>.SP.ChangeEnergy(5);
        }
    }
    /// <summary>
    /// At or above 20 the countdown is removed and its label hidden. Below 20, the 180-second
    /// countdown is (re)started; its callback grants one energy and calls RefreshData, which comes
    /// back here, so the cycle repeats until the cap.
    /// </summary>
    void AddLastTime()
    {
        if (SXSingleton<EXUserDataManager>.SP.GetEnergy >= 20)
        {
            //已达到体力上限
            WordGameTool.SP.timer.RemoveTimer(LastTimeName);
            m_view.LastTime.gameObject.SetActive(false);
            return;
        }
        m_view.LastTime.gameObject.SetActive(true);
        m_view.AddEnergyBtn.gameObject.SetActive(true);
        WordGameTool.SP.timer.AddLastTime(180, LastTimeName, m_view.LastTime, _onLastTime);
    }

    /// <summary>
    /// Both the refresh event and every countdown tick pass through here, so the label and the
    /// countdown always follow the current energy.
    /// </summary>
    public void RefreshData()
    {
        m_view.energyNum.text = SXSingleton<EXUserDataManager>.SP.GetEnergy.ToString();
        AddLastTime();
    }
    void _onLastTime()
    {
        SXSingleton<EXUserDataManager>.SP.ChangeEnergy(1);
        RefreshData();
    }
}
