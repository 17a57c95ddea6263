using SolsaVia;
/// <summary>
/// Say groups are keyed by SayID. Each sayText entry is a SayTextVo key.
/// </summary>
public class SayVoCfgMgr : CCfg1KeyMgrTemplate<SayVoCfgMgr, int, SayVo>
{
}

public class SayVo : ITabItemWith1Key<int>
{
    /// <summary>
    /// 对话文本组ID
    /// </summary>
    public int SayID;
    /// <summary>
    /// 对话类型
    /// 1、 对话
    /// 2、 替换
    /// </summary>
    public int SayType;
    /// <summary>
    /// 图片Path
    /// </summary>
    public string ImgPath;
    /// <summary>
    /// 角色所站位置
    /// </summary>
    public int point;
    /// <summary>
    /// 文本组
    /// </summary>
    public int[] sayText;
    /// <summary>
    /// 是否自动下一步
    /// </summary>
    public bool IsAuto;
    /// <summary>
    /// 是否连续播放
    /// </summary>
    public bool IsContinue;
    /// <summary>
    /// 下一步ID
    /// </summary>
    public int nextID;
    /// <summary>
    /// 继续弹下文本
    /// </summary>
    public int endText;
    /// <summary>
    /// 是否是误导本
    /// </summary>
    public int misleadSayId;
    /// <summary>
    /// StoryPanelCtrl follows nextID through this table and closes when no row matches.
    /// </summary>
    public int GetKey1()
    {
        return SayID;
    }
}
