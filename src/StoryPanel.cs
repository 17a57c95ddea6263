/*
 * View for the dialogue panel: back and forward buttons and the text label.
 */
using UnityEngine;
using SolsaVia;
using UnityEngine.UI;
public class StoryPanel : SXUIBaseView
{
    public SXButtonScale PreBtn;
    public SXButtonScale NextBtn;
    public Text storyText;

}
