/*
 * Static registry that maps each UI id to an SXUIVo built from the id, a prefab path, a number and
 * a flag. Init must run before GetSXUIVo. Ids from EXUIConfig and WordGameUIConfig share this one
 * sorted list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SolsaVia;
using HutongGames.PlayMaker;
using System.IO;
using LitJson;
public class UIConfig : MonoBehaviour
{
    private static SortedList<int, SXUIVo> m_UIMaps;
    public static void Init()
    {
        // The initial capacity of 16 covers the 15 entries added below; SortedList grows past it
        // if needed.
        m_UIMaps = new SortedList<int, SXUIVo>(16);
        // SortedList.Add throws ArgumentException on a repeated key. Init builds a new list on
        // each call, so calling it twice does not collide.
        m_UIMaps.Add(EXUIConfig.GameUI, SXUIVo.Create(EXUIConfig.GameUI, "Prefab/GameUI", 0, false));
        m_UIMaps.Add(EXUIConfig.GameWinPanel, SXUIVo.Create(EXUIConfig.GameWinPanel, "Prefab/GameWinPanel", 11, false));
        m_UIMaps.Add(EXUIConfig.GameLosePanel, SXUIVo.Create(EXUIConfig.GameLosePanel, "Prefab/GameLosePanel", 11, false));
        m_UIMaps.Add(EXUIConfig.SetUpPanel, SXUIVo.Create(EXUIConfig.SetUpPanel, "Prefab/SetUpPanel", 0, false));
        m_UIMaps.Add(EXUIConfig.GuidePanel, SXUIVo.Create(EXUIConfig.GuidePanel, "Prefab/GuidePanel", 11, false));
        m_UIMaps.Add(EXUIConfig.TipPanel, SXUIVo.Create(EXUIConfig.TipPanel, "Prefab/TipPanel", 11, false));
        m_UIMaps.Add(EXUIConfig.HintPanel, SXUIVo.Create(EXUIConfig.HintPanel, "Prefab/HintPanel", 11, false));
        m_UIMaps.Add(EXUIConfig.AnswerPanel, SXUIVo.Create(EXUIConfig.AnswerPanel, "Prefab/AnswerPanel", 11, false));
        m_UIMaps.Add(WordGameUIConfig.ChangePanel, SXUIVo.Create(WordGameUIConfig.ChangePanel, "Prefab/ChangePanel", 10, true));
        m_UIMaps.Add(WordGameUIConfig.StoryPanel, SXUIVo.Create(WordGameUIConfig.StoryPanel, "Prefab/StoryPanel", 11, true));
        m_UIMaps.Add(WordGameUIConfig.StagePanel, SXUIVo.Create(WordGameUIConfig.StagePanel, "Prefab/StagePanel", 10, true));
        m_UIMaps.Add(WordGameUIConfig.GameLastWinPanel, SXUIVo.Create(WordGameUIConfig.GameLastWinPanel, "Prefab/GameLastWinPanel", 10, false));
        m_UIMaps.Add(WordGameUIConfig.EnergyPanel, SXUIVo.Create(WordGameUIConfig.EnergyPanel, "Prefab/EnergyPanel", 10, false));
        m_UIMaps.Add(WordGameUIConfig.EnergyAdsPanel, SXUIVo.Create(WordGameUIConfig.EnergyAdsPanel, "Prefab/EnergyAdsPanel", 10, false));
        m_UIMaps.Add(WordGameUIConfig.SignPanel, SXUIVo.Create(WordGameUIConfig.SignPanel, "Prefab/SignPanel", 10, false));
    }

    public static SXUIVo GetSXUIVo(int uiid)
    {
        // Looks up by key with a binary search. An id that was never registered throws
        // KeyNotFoundException; a call before Init hits a null list.
        return m_UIMaps[uiid];
    }
}
