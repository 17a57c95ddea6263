using System.Collections.Generic;
using SolsaVia;

/// <summary>
/// Config table of answer pages, keyed by page ID.
/// </summary>
public class AnswerVoCfgMgr : CCfg1KeyMgrTemplate<AnswerVoCfgMgr, int, AnswerVo>
{
    /// <summary>
    /// The pages of one AnswerID in file order, empty when there are none.
    /// </summary>
    public List<AnswerVo> GetGroup(int answerID)
    {
        List<AnswerVo> group = new List<AnswerVo>();
        foreach (AnswerVo vo in m_ItemTable.Values)
        {
            if (vo.AnswerID == answerID)
            {
                group.Add(vo);
            }
        }
        return group;
    }
}
