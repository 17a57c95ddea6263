using SolsaVia;

/// <summary>
/// Config table of hints, keyed by AnswerID.
/// </summary>
public class TipVoCfgMgr : CCfg1KeyMgrTemplate<TipVoCfgMgr, int, TipVo>
{
}
