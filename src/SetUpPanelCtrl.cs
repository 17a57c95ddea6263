/*
 * Controls the settings panel. Each show loads the sound toggle and slider from user data and pops
 * the box in with a 0.3 s OutBack scale. Slider changes apply the volume at once and mark the
 * settings dirty. The settings are saved once when the panel is hidden or destroyed while dirty.
 * Buttons replay the stage, go home, open help, or open TipPanel for the current stage.
 */
using SolsaVia;
using DG.Tweening;
using UnityEngine;

public class SetUpPanelCtrl : SXUICtrlTemplate<SetUpPanel>
{
    /// <summary>
    /// Reset on every show and set by any slider change, so saving happens at most once per hide or
    /// destroy after a change.
    /// </summary>
    private bool m_soundDirty;
    private int m_volume;

    public SetUpPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();

        m_view.SoundSlider.onValueChanged.AddListener(onSoundValueChanged);
        m_view.ReplayBtn.onClick.AddListener(onClickReplay);
        m_view.HomeBtn.onClick.AddListener(onClickHome);
        m_view.HelpBtn.onClick.AddListener(onClickHelp);
        m_view.AnswerBtn.onClick.AddListener(onClickAnswer);
    }

    protected override void showed()
    {
        base.showed();

        m_soundDirty = false;
        m_view.SoundToggle.isDisable = SXSingleton<EXUserDataManager>.SP.IsSound;
        // Saved volume is 0–100 and the slider is 0–1, so 40 shows as 0.4.
        m_view.SoundSlider.value = SXSingleton<EXUserDataManager>.SP.SoundVolume / 100f;

        m_view.Box.localScale = Vector3.zero;
        m_view.Box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }

    protected override void hided()
    {
        base.hided();

        if (m_soundDirty)
        {
            updateUserData();
        }
    }

    protected override void destoryed()
    {
        base.destoryed();

        if (m_soundDirty)
        {
            updateUserData();
        }
    }

    void onClickAnswer()
    {
        // TipGuidPanelCtrl reads the stage index as its user data.
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, EXUIConfig.TipPanel, SXSingleton<WordTGameCtrl>.SP.m_index);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.TipPanel);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, this.m_uivo.UIID);
    }

    void onClickHelp()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GuidePanel);
    }

    // use 关卡选择界面
    void onClickHome()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.ChangePanel);
        SXDirector.SP.LoadScene("Welcome");
    }

    // use 重新挑战
    void onClickReplay()
    {
        // The panel is hidden before ReSwitch restarts the stage.
        Hide();

        SXSingleton<WordTGameCtrl>.SP.ReSwitch();
    }

    // 声音大小改变事件
    void onSoundValueChanged(float num)
    {
        m_soundDirty = true;

        // Truncates to an int: 0.374 becomes 37. A volume of 0 stores IsSound as true and disables
        // the toggle.
        m_volume = (int)(num * 100f);

        SXAudioManager.SP.MusicVolume = m_volume;
        m_view.SoundToggle.isDisable = m_volume <= 0;

        SXSingleton<EXUserDataManager>.SP.SoundVolume = m_volume;
        SXSingleton<EXUserDataManager>.SP.IsSound = m_volume <= 0;
    }

    void updateUserData()
    {
        SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }
}
