using System.Collections.Generic;
using SolsaVia;
using UnityEngine;

/// <summary>
/// Config table of levels, keyed by string ID.
/// </summary>
public class LevelVoCfgMgr : CCfg1KeyMgrTemplate<LevelVoCfgMgr, string, LevelVo>
{
    /// <summary>
    /// The levels in file order; the first is where a new game starts.
    /// </summary>
    public List<LevelVo> LevelVoLists;

    public override bool Init(TextAsset text)
    {
        var res = base.Init(text);
        if (res)
        {
            LevelVoLists = new List<LevelVo>(m_ItemTable.Values);
        }
        return res;
    }
}
