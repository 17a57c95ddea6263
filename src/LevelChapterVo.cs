using SolsaVia;

/// <summary>
/// Row of the level-to-chapter table, keyed by the level ID.
/// </summary>
public class LevelChapterVo : ITabItemWith1Key<string>
{
    public string ID;

    public string GetKey1()
    {
        return ID;
    }
}
