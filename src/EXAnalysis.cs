/// <summary>
/// 统计. Holds the analytics adapter once the analytics config is read.
/// </summary>
public class EXAnalysis
{
    public static EXAnalysisAdpater Adpater { get; private set; }

    public static void Init(EXAnalysisAdpater adpater)
    {
        Adpater = adpater;
    }
}
