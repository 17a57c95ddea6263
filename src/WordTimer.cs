/*
 * Named timers with one-second ticks, run as coroutines on this component: count-up (CW) and
 * countdown (Last). timesDic holds each timer's current value and CoroutineDic its coroutine, both
 * keyed by the same name. A finished timer keeps its final value in timesDic until removed.
 * Pausing stores the value in pauseLastDic or pauseCWDic and removes the timer; RestartTimer
 * starts a fresh coroutine from the stored values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//使用协同的方式来做一个计时器（计时器是否暂停）
//计倒计时 显示体力倒计时
public class WordTimer : MonoBehaviour
{
    private Dictionary<string, Coroutine> CoroutineDic = new Dictionary<string, Coroutine>();
    private Dictionary<string, int> timesDic = new Dictionary<string, int>();
    private Dictionary<string, List<int>> pauseCWDic = new Dictionary<string, List<int>>();
    private Dictionary<string, int> pauseLastDic = new Dictionary<string, int>();

    string m_Day, m_Hour, m_Min, m_Second;
    /// <summary>
    /// Minutes are the whole part of timeSecond / 60, padded to two digits. Seconds are timeSecond
    /// % 60, padded when one character long. Example: 125 gives "02:05" and 600 gives "10:00".
    /// </summary>
    public string TimeToMS(double timeSecond)
    {
        m_Min = ((int)(timeSecond / 60)).ToString();
        if (m_Min.Length == 1)
        {
            m_Min = "0" + m_Min;
        }
        m_Second = (timeSecond % 60).ToString();
        if (m_Second.Length == 1)
        {
            m_Second = "0" + m_Second;
        }
        return m_Min + ":" + m_Second;
    }

    #region 正计时
    /// <summary>
    /// 正计时
    /// </summary>
    /// <param name="duration">总时间-S</param>
    /// <param name="name">正计时名称</param>
    public void AddCWTime(int duration, string name)
    {
        //如果已经存在这个name的计时器则重新设置值
        RemoveTimer(name);
        // RemoveTimer runs first so that Add does not throw for a name already in use.
        timesDic.Add(name, 0);
        Coroutine coroutine = StartCoroutine(CWTimer(name, duration));
        CoroutineDic.Add(name, coroutine);
    }
    public void AddCWTime(int duration, string name, Text text, System.Action action)
    {
        RemoveTimer(name);
        timesDic.Add(name, 0);
        Coroutine coroutine = StartCoroutine(CWTimer(name, duration, text, action));
        CoroutineDic.Add(name, coroutine);
    }
    /// <summary>
    /// Counts from startTime up to endTime. RestartTimer uses this overload to resume a paused
    /// count-up.
    /// </summary>
    public void AddCWTime(int startTime, int endTime, string name)
    {
        RemoveTimer(name);
        timesDic.Add(name, startTime);
        Coroutine coroutine = StartCoroutine(CWTimer(name, startTime, endTime));
        CoroutineDic.Add(name, coroutine);
    }
    #endregion

    #region 倒计时
    /// <summary>
    /// 倒计时
    /// </summary>
    /// <param name="duration">总时间-S</param>
    /// <param name="name">倒计时名称</param>
    public void AddLastTime(int duration, string name)
    {
        RemoveTimer(name);
        timesDic.Add(name, duration);
        Coroutine coroutine = StartCoroutine(LastTimer(name, duration));
        CoroutineDic.Add(name, coroutine);
    }
    public void AddLastTime(int duration, string name, Text text, System.Action action)
    {
        // Does nothing while the named countdown still holds more than 0, so repeated calls do not
        // restart it. A finished or unknown timer reads 0 and is started fresh.
        if (GetTime(name) > 0)
            return;

        RemoveTimer(name);
        timesDic.Add(name, duration);
        Coroutine coroutine = StartCoroutine(LastTimer(name, duration, text, action));
        CoroutineDic.Add(name, coroutine);
    }
    #endregion

    #region
    /// <summary>
    /// 移除计时器
    /// </summary>
    /// <param name="name">计时器名字</param>
    public void RemoveTimer(string name)
    {
        // Membership is checked on timesDic only; the Add methods always fill CoroutineDic under
        // the same name.
        if (timesDic.ContainsKey(name))
        {
            timesDic.Remove(name);
            StopCoroutine(CoroutineDic[name]);
            CoroutineDic.Remove(name);
        }
    }
    /// <summary>
    /// 暂停倒计时器
    /// </summary>
    /// <param name="name">计时器名字</param>
    public void PauseTimer(string name)
    {
        // Add throws if the name is already paused. An unknown name stores 0, because GetTime
        // returns 0 for it.
        pauseLastDic.Add(name, GetTime(name));
        RemoveTimer(name);
    }
    /// <summary>
    /// 暂停正计时器
    /// </summary>
    /// <param name="name">计时器名字</param>
    public void PauseTimer(string name, int endTime)
    {

        // Stores [current value, endTime] so RestartTimer can resume the count-up toward the same
        // end.
        pauseCWDic.Add(name, new List<int>() { GetTime(name), endTime });
        RemoveTimer(name);
    }
    /// <summary>
    /// 重启计时器
    /// </summary>
    /// <param name="name">计时器名字</param>
    public void RestartTimer(string name)
    {
        // A name found in both pause maps resumes as a count-up.
        if (pauseCWDic.ContainsKey(name))
        {
            AddCWTime(pauseCWDic[name][0], pauseCWDic[name][1], name);
            pauseCWDic.Remove(name);
        }
        else if (pauseLastDic.ContainsKey(name))
        {
            // Resumes through the plain overload, so the original text label and callback are not
            // carried over.
            AddLastTime(pauseLastDic[name], name);
            pauseLastDic.Remove(name);
        }
    }
    /// <summary>
    /// 获取计时器值
    /// </summary>
    /// <param name="timeName"> 计时器名字</param>
    public int GetTime(string timeName)
    {
        int val = 0;
        // TryGetValue leaves val at 0 when the name is missing.
        timesDic.TryGetValue(timeName, out val);
        return val;
    }
    #endregion


    #region 协程本体
    /// <summary>
    /// 正计时（协程）
    /// </summary>
    /// <returns></returns>
    IEnumerator CWTimer(string name, int duration)
    {
        int temp = 0;
        // The loop ticks once before checking, so the first value appears after one second.
        // Example: duration 3 writes 1, 2 and 3, then ends.
        do
        {
            yield return new WaitForSeconds(1);
            temp++;
            timesDic[name] = temp;
        } while (temp < duration && timesDic.ContainsKey(name));
    }
    /// <summary>
    /// 正计时（协程）
    /// </summary>
    /// <returns></returns>
    IEnumerator CWTimer(string name, int duration, Text text, System.Action action)
    {
        int temp = 0;
        do
        {
            yield return new WaitForSeconds(1);
            temp++;
            timesDic[name] = temp;
            text.text = TimeToMS(temp);
        } while (temp < duration && timesDic.ContainsKey(name));
        // RemoveTimer stops the coroutine, so the callback runs only when the count completes.
        action?.Invoke();
    }
    IEnumerator CWTimer(string name, int startTime, int endTime)
    {
        do
        {
            // Example: startTime 5 and endTime 8 write 6, 7 and 8.
            yield return new WaitForSeconds(1);
            startTime++;
            timesDic[name] = startTime;
        } while (startTime < endTime && timesDic.ContainsKey(name));
    }
    /// <summary>
    /// 倒计时（协程）
    /// </summary>
    /// <returns></returns>
    IEnumerator LastTimer(string name, int duration)
    {
        do
        {
            yield return new WaitForSeconds(1);
            // Example: duration 3 writes 2, 1 and 0; the final 0 stays in timesDic.
            duration--;
            timesDic[name] = duration;
        } while (duration > 0 && timesDic.ContainsKey(name));
    }
    /// <summary>
    /// 倒计时（协程） 每秒更新text
    /// </summary>
    /// <returns></returns>
    IEnumerator LastTimer(string name, int duration, Text text, System.Action action)
    {
        do
        {
            yield return new WaitForSeconds(1);
            duration--;
            timesDic[name] = duration;
            // Example: 90 seconds left shows "01:30" followed by the fixed suffix.
            text.text = TimeToMS(duration) + " 后+1";
        } while (duration > 0 && timesDic.ContainsKey(name));
        action?.Invoke();
    }
    #endregion
}
