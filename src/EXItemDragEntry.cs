using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 拖拽中的物品: the visual that follows the finger, showing the item's icon.
/// </summary>
public class EXItemDragEntry : MonoBehaviour
{
    private BagItemVo m_Vo;

    public void BeginDrag(BagItemVo vo)
    {
        m_Vo = vo;
        GetComponent<Image>().sprite = SXSingleton<EXAtlasManager>.SP.GetSprite(vo.IconUrl);
    }
}
