using UnityEngine;
using SolsaVia;

/// <summary>
/// item is the hidden template that StagePanelCtrl clones into box.
/// </summary>
public class StagePanel : SXUIBaseView
{
    public LevelStageItem item;
    public Transform box;
}
