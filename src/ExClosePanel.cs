/*
 * PlayMaker action that hides the panel whose id is in PanelId when its state is entered, then
 * finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using SolsaVia;
[Serializable]
public class ExClosePanel : FsmStateAction
{
    public FsmInt PanelId;
    public override void OnEnter()
    {
        base.OnEnter();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, PanelId.Value);
        Finish();
    }
}
