/*
 * Keyed config manager for BagItemCombineVo rows, loaded in Launch from
 * Configs/BagItemCombineVoCfg.
 */
using SolsaVia;

public class BagItemCombineVoCfgMgr : CCfg1KeyMgrTemplate<BagItemCombineVoCfgMgr, int, BagItemCombineVo>
{
}
