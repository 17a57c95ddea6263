using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One stage of the chapter in the StagePanel: its number, and a lock until it is reached.
/// </summary>
public class LevelStageItem : MonoBehaviour
{
    public Text numTxt;
    public Button btn;
    public GameObject lockImg;

    private int m_SayId;

    void Awake()
    {
        btn.onClick.AddListener(onClick);
    }

    public void Init(ChapterVo config, int index)
    {
        m_SayId = config.Describe[index];
        bool isOpen = index <= SXSingleton<LevelManager>.SP.GetOpenStageIndex(config);
        name = "Stage" + (index + 1);
        numTxt.text = (index + 1).ToString();
        lockImg.SetActive(!isOpen);
        btn.interactable = isOpen;
    }

    void onClick()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.StagePanel);
        SXSingleton<WordTGameCtrl>.SP.InitStory(m_SayId);
    }
}
