/*
 * Holds the level-unlock settings as a ScriptableObject asset, made from the EX/EXConfig menu, and
 * hands them out read-only through the shared SP instance.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "EX/EXConfig")]
public class EXConfig : ScriptableObject
{
    private static EXConfig m_instance;
    /// <summary>
    /// Lazily loaded from a Resources asset named EXConfig.
    /// </summary>
    public static EXConfig SP
    {
        get
        {
            if (m_instance == null)
            {
                // When Resources has no EXConfig asset this gives null, so SP returns null and
                // tries the load again on the next access.
                m_instance = Resources.Load<EXConfig>("EXConfig");
            }
            return m_instance;
        }
    }

    [SerializeField]
    private EXLevelAddType m_Type = EXLevelAddType.NextLevel;
    [SerializeField]
    private int m_OpenLevelNum = 1;

    /// <summary>
    /// 关卡解锁方式
    /// </summary>
    public EXLevelAddType Type
    {
        get
        {
            return m_Type;
        }
    }
    /// <summary>
    /// FixedNum 模式下首次开放的关卡数
    /// </summary>
    public int OpenLevelNum
    {
        get
        {
            return m_OpenLevelNum;
        }
    }
}
