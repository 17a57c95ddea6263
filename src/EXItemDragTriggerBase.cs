using UnityEngine;

/// <summary>
/// 拖拽触发器: knows the item that the drag carries.
/// </summary>
public class EXItemDragTriggerBase : MonoBehaviour
{
    protected BagItemVo m_Vo;

    public void SetBagItemVo(BagItemVo vo)
    {
        m_Vo = vo;
    }
}
