using SolsaVia;

/// <summary>
/// Config table of the Welcome scene, keyed by int ID.
/// </summary>
public class WelcomeVoCfgMgr : CCfg1KeyMgrTemplate<WelcomeVoCfgMgr, int, WelcomeVo>
{
}
