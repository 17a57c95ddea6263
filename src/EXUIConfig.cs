/// <summary>
/// 注册的UIID. Ids share one map with WordGameUIConfig ids (10 to 16) in UIConfig.Init, so none
/// may collide.
/// </summary>
public class EXUIConfig
{
    /// <summary>
    /// 游戏工具栏
    /// </summary>
    public static readonly int GameUI = 1;
    /// <summary>
    /// 通关面板
    /// </summary>
    public static readonly int GameWinPanel = 2;
    /// <summary>
    /// 失败面板
    /// </summary>
    public static readonly int GameLosePanel = 3;
    /// <summary>
    /// 设置面板
    /// </summary>
    public static readonly int SetUpPanel = 4;
    /// <summary>
    /// 新手引导面板
    /// </summary>
    public static readonly int GuidePanel = 5;
    /// <summary>
    /// 提示引导面板
    /// </summary>
    public static readonly int TipPanel = 6;
    /// <summary>
    /// 答案面板
    /// </summary>
    public static readonly int AnswerPanel = 7;
    /// <summary>
    /// 提示与答案面板
    /// </summary>
    public static readonly int HintPanel = 8;
}
