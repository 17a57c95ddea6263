using UnityEngine;
using UnityEngine.UI;

public class LevelCur : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Reads the current level's AnswerID once on Start; it is not refreshed after that.
        this.GetComponent<Text>().text = LevelManager.SP.CurLevelVo.AnswerID + "";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
