using SolsaVia;

/// <summary>
/// The new player's guide; view only.
/// </summary>
public class GuidePanel : SXUIBaseView
{
}
