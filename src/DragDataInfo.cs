/// <summary>
/// What a drag hands to the drop target: the visual and its payload.
/// </summary>
public class DragDataInfo
{
    public EXItemDragEntry DragEntry;
    public object Data;
}
