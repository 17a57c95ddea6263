/// <summary>
/// Something that a drag can start from.
/// </summary>
public interface IDrag
{
    DragDataInfo StartDrag();
}
