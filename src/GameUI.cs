using UnityEngine;
using UnityEngine.UI;
using SolsaVia;

/// <summary>
/// The in-game toolbar. TipLight and Default are the tip button's sprites with and without a
/// recorded tip.
/// </summary>
public class GameUI : SXUIBaseView
{
    public Button PreStageBtn;
    public Button NextStageBtn;
    public Button StoryBtn;
    public Button StoryBtn2;
    public Button TipBtn;
    public Button MenuBtn;
    public Text LevelTxt;
    public GameObject StageBtnBox;
    public Sprite TipLight;
    public Sprite Default;

    /// <summary>
    /// Lets the stage buttons take taps again after a GameTouchBan turned them off.
    /// </summary>
    public void resetBool()
    {
        PreStageBtn.enabled = NextStageBtn.enabled = true;
    }
}
