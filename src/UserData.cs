/*
 * Save model serialised to JSON by EXUserDataManager: one record for the player, with a map of
 * per-level entries keyed by level ID. New records start with 10 energy and a sign-in count of 1.
 */
using System.Collections.Generic;

public class UserLevelData
{
    public string ID;//关卡ID
    public int Type;//关卡状态 0为未解锁 1为解锁 2为通关
    /// <summary>
    /// Ten hint flags per new entry, so hint indexes run from 0 to 9.
    /// </summary>
    public bool[] IsTip = new bool[10];
    public bool IsAnswer;
    public int SayId;
    public double Time;
    public UserLevelData Clone()
    {
        return new UserLevelData()
        {
            ID = ID,
            Type = Type,
            IsTip = IsTip,
            IsAnswer = IsAnswer,
            SayId = SayId,
            Time=Time,
        };
    }
}
public class UserData
{
    public bool IsFirst;//是否为第一次登陆游戏 true为第一次登陆游戏 false不是第一次登陆游戏
    public bool IsGuide;//是否做过新手引导
    public int SoundVolume;//音效
    public bool IsSound;//是否静音
    public int Energy = 10;//体力
    public long LastTime;
    public string LstSignTime;
    public int SignNumber = 1;//签到次数
    public Dictionary<string, UserLevelData> Levels;
    public List<int> Achievements;
}
