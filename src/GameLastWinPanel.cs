/*
 * A view holding only a return button.
 */
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using DG.Tweening;

public class GameLastWinPanel : SXUIBaseView
{
    public Button returnBtn;
} 
