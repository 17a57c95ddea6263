using UnityEngine;
using UnityEngine.UI;
using SolsaVia;

/// <summary>
/// Hint and answer view: getAnswerBtn holds an SXImageGray that greys it while it is locked.
/// </summary>
public class TipPanel : SXUIBaseView
{
    public Transform box;
    public GameObject tipBox;
    public Text tipTxt;
    public Button getTipBtn;
    public Button getAnswerBtn;
    public Button showAnswerBtn;
}
