using UnityEngine;
[CreateAssetMenu(menuName = "WordGame/WordConfig")]
public class WordConfig : ScriptableObject
{
    private static WordConfig m_instance;
    /// <summary>
    /// Lazily loaded from a Resources asset named WordConfig. If that asset is missing it stays
    /// null, and every access retries the load.
    /// </summary>
    public static WordConfig SP
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = Resources.Load<WordConfig>("WordConfig");
            }
            return m_instance;
        }
    }

    /// <summary>
    /// These defaults hold only until the asset's serialized values replace them.
    /// </summary>
    [SerializeField]
    private float m_ImgWHalf = 4.8f;
    [SerializeField]
    private float m_ImgHHalf = 7.2f;
    [SerializeField]
    private float m_Ypoint = 1f;
    [SerializeField]
    private float m_Speed = 0.6f;
    public void Init()
    {

    }

    #region //属性
    /// <summary>
    /// 图片大小的一半
    /// </summary>
    public float ImgWHalf
    {
        get
        {
            return m_ImgWHalf;
        }
    }
    /// <summary>
    /// 图片高度的一半
    /// </summary>
    public float ImgHHalf
    {
        get
        {
            return m_ImgHHalf;
        }
    }
    /// <summary>
    /// 点亮图片的y偏移量
    /// </summary>
    public float Ypoint
    {
        get
        {
            return m_Ypoint;
        }
    }
    /// <summary>
    /// 运行速度
    /// </summary>
    public float Speed
    {
        get
        {
            return m_Speed;
        }
    }
    #endregion
}
public class WordPlugins
{
    public static readonly string RefreshEnergy = "RefreshEnergy";
}
/// <summary>
/// 注册的UIID. Ids here share one map with EXUIConfig ids in UIConfig.Init. SortedList.Add throws
/// on a duplicate, so none may collide.
/// </summary>
public class WordGameUIConfig
{
    /// <summary>
    /// 点选面板
    /// </summary>
    public static readonly int ChangePanel = 10;
    /// <summary>
    /// 对话面板
    /// </summary>
    public static readonly int StoryPanel = 11;
    /// <summary>
    /// 关卡选择面板
    /// </summary>
    public static readonly int StagePanel = 12;
    /// <summary>
    /// 体力面板
    /// </summary>
    public static readonly int EnergyPanel = 13;
    /// <summary>
    /// 观看广告得体力面板
    /// </summary>
    public static readonly int EnergyAdsPanel = 14;
    /// <summary>
    /// 签到面板
    /// </summary>
    public static readonly int SignPanel = 15;
    /// <summary>
    /// 关卡通关面板
    /// </summary>
    public static readonly int GameLastWinPanel = 16;
}
/// <summary>
/// point defaults to the sentinel (-10000, 0). ChangePanelCtrl treats exactly that value as "no
/// preset position" and uses the current touch instead.
/// </summary>
public class SayInit
{
    public int sayId;
    public object GoImg;
    public Vector2 point = new Vector2(-10000, 0);
    public int endTextId;
    public object head;
}
