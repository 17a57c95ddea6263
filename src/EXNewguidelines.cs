/*
 * On entering the state, shows the guide panel for level "s1" while the user's IsGuide flag is
 * false, then finishes whether or not it showed.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using SolsaVia;
[Serializable]
public class EXNewguidelines : FsmStateAction
{
    public override void OnEnter()
    {
        if (SXSingleton<LevelManager>.SP.CurLevelVo.ID == "s1")
        {
            if (!SXSingleton<EXUserDataManager>.SP.IsGuide)
            {
                SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GuidePanel);
                // Setting the flag after showing the panel keeps later entries into this state
                // from showing it again.
                SXSingleton<EXUserDataManager>.SP.IsGuide = true;
            }
        }
        Finish();
    }
}
