using SolsaVia;
using UnityEngine;

public class EXAtlasManager : SXSingleton<EXAtlasManager>
{
    /// <summary>
    /// url is a Resources path; null when no sprite is there.
    /// </summary>
    public Sprite GetSprite(string url)
    {
        return Resources.Load<Sprite>(url);
    }
}
