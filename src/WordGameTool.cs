/*
 * Lazy singleton. The first access to SP creates a GameObject that is hidden from the hierarchy,
 * kept across scene loads, and carries the shared WordTimer.
 */
using UnityEngine;
public class WordGameTool
{
    public WordTimer timer;

    private static WordGameTool it;
    public static WordGameTool SP
    {
        get
        {
            if (it == null) it = new WordGameTool();
            return it;
        }
    }

    private WordGameTool()
    {
        Init();
    }
    /// <summary>
    /// Public and not guarded, so each extra call creates another hidden object and replaces timer.
    /// </summary>
    public void Init()
    {
        GameObject toolBase = new GameObject("WordTool");
        timer = toolBase.AddComponent<WordTimer>();
        toolBase.hideFlags = HideFlags.HideInHierarchy;
        GameObject.DontDestroyOnLoad(toolBase);
    }
}
