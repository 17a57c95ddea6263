/*
 * Sign-in config rows keyed by ID, each with a tlNum count and text per language. After the base
 * Init succeeds, the manager also keeps all rows in a list sorted by ascending ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SolsaVia;
public class SignVoCfg : ITabItemWith1Key<int>
{
    public int ID;
    public int tlNum;
    public int GetKey1()
    {
        return ID;
    }
    public Dictionary<string, string> LangTxt;

    /// <summary>
    /// Lookup order: a present non-empty string is returned, a present empty string falls back to
    /// "zh-cn", and a missing language falls back to "en". Example: {"fr":"", "zh-cn":"x"} asked
    /// for "fr" gives "x".
    /// </summary>
    public string GetLang(string lang)
    {
        if (LangTxt.TryGetValue(lang, out string str))
        {
            if (str == "")
            {
                return LangTxt["zh-cn"];
            }
            return str;
        }
        return LangTxt["en"];
    }
}
public class SignVoCfgMgr : CCfg1KeyMgrTemplate<SignVoCfgMgr, int, SignVoCfg>
{
    public List<SignVoCfg> signVoList;
    public override bool Init(TextAsset text)
    {
        var res = base.Init(text);
        if (res)
        {
            // Rebuilt only when Init succeeds; on failure the list keeps its previous value, which
            // is null before the first success.
            signVoList = new List<SignVoCfg>(m_ItemTable.Values);
            signVoList.Sort(Comparer);
        }
        return res;
    }
    int Comparer(SignVoCfg x, SignVoCfg y)
    {
        return x.ID.CompareTo(y.ID);
    }
}
