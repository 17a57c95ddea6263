/// <summary>
/// Hands analytics on to the plugin SDK, which was set up from the analytics config.
/// </summary>
public class EXAnalysisAdpater
{
}
