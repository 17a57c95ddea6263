/*
 * An energy display view that, on application quit, stores the current time as whole UTC seconds
 * since 1970 in the user data's LastTime.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using DG.Tweening;

public class EnergyPanel : SXUIBaseView
{
    public Text energyNum;
    public Button AddEnergyBtn;
    public Text LastTime;

    private void OnApplicationQuit()
    {
        DateTime dt = DateTime.UtcNow;
        
        SXSingleton<EXUserDataManager>.SP.LastTime = (dt.Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond;
    }
}
