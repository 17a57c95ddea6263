/// <summary>
/// How clearing a level unlocks the next one.
/// </summary>
public enum EXLevelAddType
{
    /// <summary>
    /// 解锁关卡的NextID
    /// </summary>
    NextLevel,
    /// <summary>
    /// 按配置顺序解锁下一个关卡
    /// </summary>
    FixedNum,
}
