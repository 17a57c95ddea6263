using System.Collections.Generic;
using SolsaVia;

/// <summary>
/// One page of a level's answer; the pages of a level share its AnswerID.
/// </summary>
public class AnswerVo : ITabItemWith1Key<int>
{
    public int ID;
    public int AnswerID;
    /// <summary>
    /// 图片Path in Resources
    /// </summary>
    public string TipImg;
    public Dictionary<string, string> LangTxt;

    public int GetKey1()
    {
        return ID;
    }

    /// <summary>
    /// Falls back to "en" when the language is missing.
    /// </summary>
    public string GetLang(string lang)
    {
        return LangTxt.TryGetValue(lang, out string str) ? str : LangTxt["en"];
    }
}
