using UnityEngine;
using UnityEngine.UI;
using SolsaVia;

/// <summary>
/// xyz and xygodd are the two badge sprites that xyg shows, chosen by the head's number.
/// </summary>
public class GameWinPanel : SXUIBaseView
{
    public Button NextBtn;
    public Text endText;
    public Image WinImg;
    public Image head;
    public Image xyg;
    public Sprite xyz;
    public Sprite xygodd;
    public GameObject AdsBox;
    public AudioClip audioClip;
}
