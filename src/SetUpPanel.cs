/*
 * Holds the settings panel's sound slider and toggle and its replay, home, help and answer
 * buttons, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;

public class SetUpPanel : SXUIBaseView
{
    public Transform Box;
    public Slider SoundSlider;
    public SXToggle SoundToggle;
    public Button ReplayBtn;
    public Button HomeBtn;
    public Button HelpBtn;
    public Button AnswerBtn;
}
