/*
 * View fields: the confirm button and the marker prefab that ChangePanelCtrl instantiates.
 */
using UnityEngine;
using SolsaVia;
using UnityEngine.UI;

public class ChangePanel : SXUIBaseView
{
    public Button okBtn;
    public GameObject prefab;
}
