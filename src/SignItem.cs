using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day of the sign panel: the day, its energy, and marks for claimed and today.
/// </summary>
public class SignItem : MonoBehaviour
{
    public Text dayTxt;
    public Text numTxt;
    public GameObject passImg;
    public GameObject curImg;

    private int m_TlNum;

    public void Init(bool isPass, int tlNum, string day)
    {
        m_TlNum = tlNum;
        dayTxt.text = day;
        numTxt.text = "+" + tlNum;
        passImg.SetActive(isPass);
        curImg.SetActive(false);
    }

    /// <summary>
    /// 体力数
    /// </summary>
    public int GetTlNum
    {
        get { return m_TlNum; }
    }

    public void IsPass()
    {
        passImg.SetActive(true);
        curImg.SetActive(false);
    }

    public void IsCurDay()
    {
        curImg.SetActive(true);
    }
}
