/*
 * Config table of dialogue text rows keyed by SayID. Each row has a color name and strings per
 * language.
 */
using System.Collections.Generic;
using SolsaVia;
[System.Serializable]
public class SayTextVoCfgMgr : CCfg1KeyMgrTemplate<SayTextVoCfgMgr, int, SayTextVo>
{

}

public class SayTextVo : ITabItemWith1Key<int>
{
    public int SayID;
    public string Color;
    public Dictionary<string, string> LangTxt;
    public int GetKey1()
    {
        return SayID;
    }

    /// <summary>
    /// Returns the text for lang, or the "en" entry when lang is absent. A row without "en" throws
    /// KeyNotFoundException from the indexer.
    /// </summary>
    public string GetLang(string lang)
    {
        if (LangTxt.TryGetValue(lang, out string str))
        {
            return str;
        }
        return LangTxt["en"];
    }
}
