/*
 * Starts the game: registers every UI panel controller, then brings up the SDK, level, execute,
 * channel, config and save systems in a fixed order. After that it shows the energy panel, and
 * also the sign-in panel when the stored sign-in date differs from today's local date. Each level
 * end sends the player back to the Welcome scene.
 */
using SXChannel;
using SolsaVia;
using UnityEngine;
using LitJson;
using System;

public class Launch : SXLaunchApp
{
    /// <summary>
    /// Passed to EXPluginSDKUtil.Init, which uses it to decode the config assets.
    /// </summary>
    private static readonly string Key = "YOUR_CONFIG_KEY";

    public override void StartUp()
    {
        
        // Turns off multi-touch so that only one touch is reported.
        Input.multiTouchEnabled = false;
        UIConfig.Init();

        // Controllers are registered before any UIShow event below asks for their panels.
        _initUI();
        _initEscapeX();
        SXSingleton<LevelManager>.SP.LevelOverAction += () => { SXDirector.SP.LoadScene("Welcome"); };

        // IsFrist only accepts a change while it is true, so this clears the first-run flag once
        // and saves it.
        if (SXSingleton<EXUserDataManager>.SP.IsFrist)
        {
            SXSingleton<EXUserDataManager>.SP.IsFrist = false;
        }
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.EnergyPanel);
        // 获取当前 Unix 时间戳
        TimeSpan ts = DateTime.UtcNow - DateTime.UnixEpoch;
        DateTime dt2 = DateTime.UnixEpoch.Add(ts).ToLocalTime();
        string currentDateTimeString = dt2.ToString("yyyy/MM/dd");
        // This is a plain string comparison. A fresh save has no sign-in date, so the sign-in
        // panel shows on first launch too, and it stays hidden only when LastSign holds exactly
        // today's string.
        if (SXSingleton<EXUserDataManager>.SP.LastSign != currentDateTimeString)
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.SignPanel);
        }
    }

    private void _initUI()
    {
        SXUIMananger uiMgr = SXSingleton<SXUIMananger>.SP;

        uiMgr.RegisterUICtrl(EXUIConfig.GameUI, new GameUICtrl(UIConfig.GetSXUIVo(EXUIConfig.GameUI)));
        uiMgr.RegisterUICtrl(EXUIConfig.GameWinPanel, new GameWinPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.GameWinPanel)));
        uiMgr.RegisterUICtrl(EXUIConfig.GameLosePanel, new GameLosePanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.GameLosePanel)));
        uiMgr.RegisterUICtrl(EXUIConfig.SetUpPanel, new SetUpPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.SetUpPanel)));
        uiMgr.RegisterUICtrl(EXUIConfig.GuidePanel, new GuidePanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.GuidePanel)));
        uiMgr.RegisterUICtrl(EXUIConfig.TipPanel, new TipGuidPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.TipPanel)));
        uiMgr.RegisterUICtrl(EXUIConfig.HintPanel, new TipPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.HintPanel)));
        uiMgr.RegisterUICtrl(EXUIConfig.AnswerPanel, new AnswerPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.AnswerPanel)));
        uiMgr.RegisterUICtrl(WordGameUIConfig.ChangePanel, new ChangePanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.ChangePanel)));

        uiMgr.RegisterUICtrl(WordGameUIConfig.StoryPanel, new StoryPanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.StoryPanel)));
        uiMgr.RegisterUICtrl(WordGameUIConfig.StagePanel, new StagePanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.StagePanel)));
        uiMgr.RegisterUICtrl(WordGameUIConfig.GameLastWinPanel, new GameLastWinPanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.GameLastWinPanel)));
        uiMgr.RegisterUICtrl(WordGameUIConfig.EnergyPanel, new EnergyPanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.EnergyPanel)));
        uiMgr.RegisterUICtrl(WordGameUIConfig.EnergyAdsPanel, new EnergyAdsPanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.EnergyAdsPanel)));
        uiMgr.RegisterUICtrl(WordGameUIConfig.SignPanel, new SignPanelCtrl(UIConfig.GetSXUIVo(WordGameUIConfig.SignPanel)));
    }

    /// <summary>
    /// Order matters here. The execute manager must exist before the user data manager registers
    /// its save handler. The configs must load before the user data manager builds a new save from
    /// the level list.
    /// </summary>
    private void _initEscapeX()
    {
        // 初始化插件
        EXPluginSDKUtil.Init(Key);
        // 初始化关卡控制
        SXSingleton<LevelManager>.SP.Init(null);
        // 初始化执行机
        SXSingleton<SXExecuteMgr>.SP.Init(EXExecuteTag.TagMaxNum);

        SXSingleton<ChannelManager>.SP.Init("Configs/ChannelPlatformCfg");

        _initCfg();
        SXSingleton<EXUserDataManager>.SP.Init();
        SXAudioManager.SP.PlayMusic("bgm1");
    }

    private void _initCfg()
    {
        // Each config manager is given its table as a TextAsset loaded from the Configs folder in
        // Resources.
        SXSingleton<LevelVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/LevelCfg"));
        SXSingleton<TipVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/TipCfg"));

        SXSingleton<AnswerVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/AnswerCfg"));
        SXSingleton<SayTextVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/SayTextVoCfg"));
        SXSingleton<SayVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/SayVoCfg"));
        SXSingleton<ChapterVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/ChapterVoCfg"));
        SXSingleton<LevelChapterVoMgr>.SP.Init(Resources.Load<TextAsset>("Configs/LevelChapterVoCfg"));
        SXSingleton<WelcomeVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/WelcomeVoCfg"));
        SXSingleton<SignVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/SignVoCfg"));
        SXSingleton<BagItemVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/BagItemVoCfg"));
        SXSingleton<BagItemCombineVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/BagItemCombineVoCfg"));
    }
}
