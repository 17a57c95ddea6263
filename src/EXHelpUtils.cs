using UnityEngine;

public class EXHelpUtils
{
    /// <summary>
    /// The bit that GameUICtrl sets while a stage change is in progress.
    /// </summary>
    public static readonly int StageVisbleBox_Switch_Mask = 1;

    /// <summary>
    /// 拖拽物品的父节点, set while the game UI lives.
    /// </summary>
    public static RectTransform ItemDragLayer;

    /// <summary>
    /// The config language key: "zh-cn" for a Chinese system, "en" otherwise.
    /// </summary>
    public static string SystemLanguage
    {
        get
        {
            switch (Application.systemLanguage)
            {
                case UnityEngine.SystemLanguage.Chinese:
                case UnityEngine.SystemLanguage.ChineseSimplified:
                case UnityEngine.SystemLanguage.ChineseTraditional:
                    return "zh-cn";
                default:
                    return "en";
            }
        }
    }
}
