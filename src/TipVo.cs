using System.Collections.Generic;
using SolsaVia;

/// <summary>
/// A level's hint, keyed by the level's AnswerID.
/// </summary>
public class TipVo : ITabItemWith1Key<int>
{
    public int ID;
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
