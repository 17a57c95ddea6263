/*
 * Holds the lose panel's buttons, end text, ads box and sound clip, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;

public class GameLosePanel : SXUIBaseView
{
    public Button ResetBtn;
    public Button TipBtn;
    public Button energyBtn;
    public Text EndText;
    public GameObject AdsBox;
    public AudioClip audioClip;
}
