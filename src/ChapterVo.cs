using SolsaVia;
/// <summary>
/// Chapter rows are looked up by their ChapterID string.
/// </summary>
public class ChapterVoCfgMgr : CCfg1KeyMgrTemplate<ChapterVoCfgMgr, string, ChapterVo>
{
}

public class ChapterVo : ITabItemWith1Key<string>
{
    public string ChapterID;
    public int[] Describe;
    public int[] NextId;
    /// <summary>
    /// 通关文本ID
    /// </summary>
    public int[] WinText;
    /// <summary>
    /// 失败文本
    /// </summary>
    public int[] LoseText;
    /// <summary>
    /// 顺序
    /// </summary>
    public int Order;
    public string[] WinTexture;
    /// <summary>
    /// 立绘
    /// </summary>
    public string[] HEAD;
    /// <summary>
    /// ChapterID is the table key, so each row needs its own.
    /// </summary>
    public string GetKey1()
    {
        return ChapterID;
    }
}
