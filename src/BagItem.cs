/*
 * Shows one bag entry as a UI icon with a stack count and starts drags from it. Init binds the
 * config record and must run before PileNum, ID or StartDrag, because they all read it. A drag
 * spawns a separate drag object on the shared drag layer and hands it the same record. The drag
 * object is returned together with a data object for the drag system, and an event reports which
 * entry was picked up.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 物品
/// </summary>
public class BagItem : MonoBehaviour,IDrag
{
    static readonly string DragItemPrefabPath = "DragItem";

    [SerializeField]
    private Image m_Image;
    [SerializeField]
    private Text m_NumTxt;

    private BagItemVo m_Vo;
    private int m_PileNum;
    private int m_State;

    public void Init(BagItemVo vo)
    {
        m_Vo = vo;
        m_Image.sprite = SXSingleton<EXAtlasManager>.SP.GetSprite(m_Vo.IconUrl);
        PileNum = 1;
    }
    public int State
    {
        get { return m_State; }

        set { m_State = value; }
    }
    /// <summary>
    /// 物品数量
    /// </summary>
    public int PileNum
    {
        get{return m_PileNum;}

        set
        {
            m_PileNum = value;
            // Negative counts are clamped to 0, and a count of 0 or 1 hides the number, so setting
            // -3 or 1 both show no text while 5 shows "5".
            if (m_PileNum < 0)
            {
                m_PileNum = 0;
            }

            if (m_PileNum <= 1)
            {
                m_NumTxt.gameObject.SetActive(false);
                return;
            }

            m_NumTxt.gameObject.SetActive(true);
            m_NumTxt.text = m_PileNum + "";
        }

    }



    public int ID
    {
        get{return m_Vo.ID;}
    }

    public void Destroy()
    {
        Destroy(this.gameObject);
    }

    public DragDataInfo StartDrag()
    {
        // The record's CustomPrefab path is used when it is non-empty, otherwise the default
        // DragItem prefab, both loaded from Resources.
        EXItemDragEntry dragEntry = Instantiate(Resources.Load<EXItemDragEntry>(string.IsNullOrEmpty(m_Vo.CustomPrefab) ? DragItemPrefabPath : m_Vo.CustomPrefab));
        dragEntry.BeginDrag(m_Vo);
        // Passing false keeps the spawned object's local layout instead of its world position when
        // it is moved under the drag layer.
        dragEntry.transform.SetParent(EXHelpUtils.ItemDragLayer, false);

        EXItemDragTriggerBase trigger = dragEntry.GetComponent<EXItemDragTriggerBase>();

        if (trigger != null)
        {
            trigger.SetBagItemVo(m_Vo);
        }

        DragDataInfo dragInfo = new DragDataInfo();
        dragInfo.DragEntry = dragEntry;
        EXItemDragDataObject dataObj = new EXItemDragDataObject();
        dataObj.Vo = m_Vo;

        dragInfo.Data = dataObj;
        SXEventManager.SP.ExecuteEvent(EXEvent.BagDragItem, this);

        return dragInfo;
    }
}
