/*
 * Controls the daily sign-in panel. The claim key is today's local date as yyyy/MM/dd, compared
 * with the user data's LastSign. SignNumber selects the current day among the configured items. A
 * single claim grants that item's energy, and a rewarded ad grants double. Either claim stamps
 * LastSign, disables and greys both buttons, and hides the panel.
 */
using System;
using System.Collections.Generic;
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

public class SignPanelCtrl : SXUICtrlTemplate<SignPanel>
{
    private string timeStr;
    private SignItem curItem;

    private bool isSigned;
    public SignPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();

        TimeSpan ts = DateTime.UtcNow - DateTime.UnixEpoch;
        // Adding the UTC offset back to the epoch and converting to local time makes the day roll
        // over at local midnight.
        DateTime now = DateTime.UnixEpoch.Add(ts).ToLocalTime();
        timeStr = now.ToString("yyyy/MM/dd");

        // Claiming is wired only if today has not been signed and SignNumber is at most 7.
        // Otherwise both buttons are grey, get no listener, and isSigned blocks the today marker.
        if (SXSingleton<EXUserDataManager>.SP.LastSign != timeStr && 
            SXSingleton<EXUserDataManager>.SP.SignNumber <= 7)
        {
            m_view.SignBtn.onClick.AddListener(onClickSign);
            m_view.SBBtn.onClick.AddListener(onClickDoubleSign);
        }
        else
        {
            m_view.SignBtn.GetComponent<Image>().color = Color.grey;
            m_view.SBBtn.GetComponent<Image>().color = Color.grey;

            isSigned = true;
        }

        List<SignVoCfg> tmpList = SXSingleton<SignVoCfgMgr>.SP.signVoList;

        // m_view.item must have at least as many entries as the config list. Items with ID below
        // SignNumber show as passed, and the one with ID equal to SignNumber becomes curItem.
        // Example: SignNumber 3 marks IDs 1 and 2 passed and ID 3 current.
        for (int i = 0; i < tmpList.Count; i++)
        {
            m_view.item[i].Init(tmpList[i].ID < SXSingleton<EXUserDataManager>.SP.SignNumber, tmpList[i].tlNum,
                tmpList[i].ID.ToString());
                if (tmpList[i].ID == SXSingleton<EXUserDataManager>.SP.SignNumber)
                {
                    curItem = m_view.item[i];
                }
        }

        if (curItem != null && isSigned == false)
            curItem.IsCurDay();
    }

    private void onClickDoubleSign()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(_AddEnergy);
    }

    /// <summary>
    /// args[0] is the ad result flag; only a completed ad grants the doubled reward.
    /// </summary>
    private void _AddEnergy(string tag, object[] args)
    {
        bool isAds = (bool)args[0];
        if (isAds)
        {
            doubleSign();
        }
    }

    /// <summary>
    /// If no item matched SignNumber, curItem is null, so no energy is given, but LastSign is still
    /// stamped and the buttons are still disabled.
    /// </summary>
    private void doubleSign()
    {
        if (curItem != null)
        {
            SXSingleton<EXUserDataManager>.SP.ChangeEnergy(curItem.GetTlNum * 2);
            curItem.IsPass();
            isSigned = true;
        }
        SXSingleton<EXUserDataManager>.SP.LastSign = timeStr;

        m_view.SignBtn.onClick.RemoveAllListeners();
        m_view.SBBtn.onClick.RemoveAllListeners();
        m_view.SBBtn.GetComponent<Image>().color = Color.grey;
        m_view.SignBtn.GetComponent<Image>().color = Color.grey;
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.SignPanel);
    }
    /// <summary>
    /// Same flow as doubleSign but grants the item's tlNum once.
    /// </summary>
    private void onClickSign()
    {
        if (curItem != null)
        {
            SXSingleton<EXUserDataManager>.SP.ChangeEnergy(curItem.GetTlNum);
            curItem.IsPass();
            isSigned = true;
        }
        SXSingleton<EXUserDataManager>.SP.LastSign = timeStr;

        m_view.SignBtn.onClick.RemoveAllListeners();
        m_view.SBBtn.onClick.RemoveAllListeners();
        m_view.SBBtn.GetComponent<Image>().color = Color.grey;
        m_view.SignBtn.GetComponent<Image>().color = Color.grey;
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.SignPanel);
    }
}
