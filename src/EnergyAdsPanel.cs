/*
 * A view holding only an ads button and a close button for energy.
 */
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using DG.Tweening;

public class EnergyAdsPanel : SXUIBaseView
{
    public SXButtonScale AdsBtn;
    public SXButtonScale CloseBtn;
}
