/*
 * A view that, when shown without a parent, asks the game UI to adopt it through the add-child
 * event; once parented it only reactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using DG.Tweening;


public class AnswerPanel : SXUIBaseView
{
    public RectTransform Box;
    public Image TipImg;
    public Text TipText;
    public SXButtonScale NextBtn;
    public SXButtonScale PreBtn;

    public override void Show()
    {
        if (transform.parent == null)
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_AddChild, this);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
