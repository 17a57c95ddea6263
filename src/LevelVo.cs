using SolsaVia;

/// <summary>
/// Level row, looked up by its ID, which is also the chapter's ChapterID.
/// </summary>
public class LevelVo : ITabItemWith1Key<string>
{
    public string ID;
    /// <summary>
    /// 下一关ID, empty for the last level.
    /// </summary>
    public string NextID;
    /// <summary>
    /// 0: unlocked in turn in FixedNum mode; any other value only by ForceUnlockLevelData.
    /// </summary>
    public int LockType;
    /// <summary>
    /// 顺序, zero-based
    /// </summary>
    public int Order;
    /// <summary>
    /// Key of the level's hint (TipVo) and answer group (AnswerVo).
    /// </summary>
    public int AnswerID;

    public string GetKey1()
    {
        return ID;
    }
}
