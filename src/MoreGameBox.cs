/*
 * Opens whatever URL ClickRate receives, using Unity's Application.OpenURL.
 */
using UnityEngine;

public class MoreGameBox : MonoBehaviour
{
    public void ClickRate(string url)
    {
        Application.OpenURL(url);
    }
}
