using SolsaVia;

/// <summary>
/// Row of the Welcome scene's table.
/// </summary>
public class WelcomeVo : ITabItemWith1Key<int>
{
    public int ID;

    public int GetKey1()
    {
        return ID;
    }
}
