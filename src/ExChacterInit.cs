/*
 * PlayMaker action that shows StagePanel when its state is entered, then finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using SolsaVia;
[Serializable]
public class ExChacterInit : FsmStateAction
{
    public override void OnEnter()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.StagePanel);
        Finish();
    }
}
