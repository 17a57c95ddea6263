/// <summary>
/// Event tags raised through SXEventManager.
/// </summary>
public class EXEvent
{
    public static readonly string LevelWin = "LevelWin";
    public static readonly string GameOver = "GameOver";
    /// <summary>
    /// args[0]: -1 for the previous stage, 1 for the next.
    /// </summary>
    public static readonly string ChangeStage = "ChangeStage";
    public static readonly string GameTouchBan = "GameTouchBan";
    public static readonly string ShowRectADS = "ShowRectADS";
    public static readonly string BagDragItem = "BagDragItem";
    public static readonly string EXUI_GameUI_UpdateStageBtn = "EXUI_GameUI_UpdateStageBtn";
    public static readonly string EXUI_GameUI_UpdateTipBtn = "EXUI_GameUI_UpdateTipBtn";
    public static readonly string EXUI_GameUI_VisbleStageBtnBox = "EXUI_GameUI_VisbleStageBtnBox";
    public static readonly string EXUI_GameUI_AddChild = "EXUI_GameUI_AddChild";
}
