using UnityEngine;
using SolsaVia;
using UnityEngine.UI;
/// <summary>
/// AdsBtn unlocks the tip through a rewarded video, and GetAnswerBtn then reveals it.
/// </summary>
public class TipGuidPanel : SXUIBaseView
{
    public SXButtonScale AdsBtn;
    public SXButtonScale GetAnswerBtn;
}
