/// <summary>
/// Payload carried by a bag item drag: the dragged record and an IsDelete flag.
/// </summary>
public class EXItemDragDataObject
{
    public BagItemVo Vo;
    public bool IsDelete;
}
