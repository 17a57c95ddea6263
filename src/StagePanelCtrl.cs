/*
 * Shows one stage item per entry in the current level's chapter Describe array. It reuses a pool
 * of LevelStageItem copies that grows on demand and is never destroyed, only hidden.
 */
using System.Collections.Generic;
using SolsaVia;
using DG.Tweening;

public class StagePanelCtrl : SXUICtrlTemplate<StagePanel>
{
    private List<LevelStageItem> itemList = new List<LevelStageItem>();

    public StagePanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void showed()
    {
        Init();
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    void Init()
    {
        // The chapter config is looked up with the current level's ID.
        ChapterVo _config = SXSingleton<ChapterVoCfgMgr>.SP.GetConfig(SXSingleton<LevelManager>.SP.CurLevelVo.ID);
        int length = _config.Describe.Length;
        for (int i = 0; i < length; i++)
        {
            LevelStageItem _item = getItem(i);
            _item.gameObject.SetActive(true);
            _item.Init(_config, i);
        }
        hideExcess(length);
    }
    /// <summary>
    /// 隐藏多余的item
    /// </summary>
    /// <param name="length"></param>
    void hideExcess(int length)
    {
        // Example: a first show with 5 entries creates 5 items; a later show with 3 reuses items
        // 0–2 and hides 3 and 4.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (i >= length) itemList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化item
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private LevelStageItem getItem(int index)
    {
        // Init asks for indexes in order from 0, so a missing index always equals Count and one
        // new copy fills it.
        if (index >= itemList.Count)
        {
            LevelStageItem _item = UnityEngine.Object.Instantiate(m_view.item, m_view.box, false);
            itemList.Add(_item);
        }
        return itemList[index];
    }
}
