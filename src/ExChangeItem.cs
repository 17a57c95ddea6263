/*
 * PlayMaker action that packs SayID, GoImg and head into a new SayInit and hands it to ChangePanel
 * as user data. The data is sent before UIShow so the panel's show logic can read it. Its point
 * keeps the default, so the marker follows the touch.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using SolsaVia;
[Serializable]
public class ExChangeItem : FsmStateAction
{
    public FsmInt SayID;
    [ObjectType(typeof(Sprite))]
    public FsmObject GoImg;
    public FsmObject head;
    public override void OnEnter()
    {
        SayInit sayInit = new SayInit();
        sayInit.sayId = SayID.Value;
        sayInit.GoImg = GoImg.Value;
        sayInit.head = head.Value;
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, WordGameUIConfig.ChangePanel, sayInit);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.ChangePanel);
        Finish();
    }
}
