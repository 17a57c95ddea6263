/// <summary>
/// Handler tags for SXExecuteMgr; TagMaxNum is their count.
/// </summary>
public class EXExecuteTag
{
    public static readonly int SaveUserData = 0;
    public static readonly int TagMaxNum = 1;
}
