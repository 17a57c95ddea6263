using SolsaVia;

/// <summary>
/// Config table of level chapters, keyed by level ID.
/// </summary>
public class LevelChapterVoMgr : CCfg1KeyMgrTemplate<LevelChapterVoMgr, string, LevelChapterVo>
{
}
