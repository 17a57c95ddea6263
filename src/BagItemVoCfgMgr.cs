/*
 * Keyed config manager for BagItemVo rows, loaded in Launch from Configs/BagItemVoCfg.
 */
using SolsaVia;

public class BagItemVoCfgMgr : CCfg1KeyMgrTemplate<BagItemVoCfgMgr, int, BagItemVo>
{
}
