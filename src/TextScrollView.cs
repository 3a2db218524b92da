using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A Text inside a ScrollRect that grows line by line.
/// </summary>
public class TextScrollView : MonoBehaviour
{
    public Text ContentText;
    public ScrollRect Scroll;

    public void AppendTextNewLine(string str)
    {
        ContentText.text = string.IsNullOrEmpty(ContentText.text) ? str : ContentText.text + "\n" + str;
    }

    public void MoveBottom()
    {
        Scroll.verticalNormalizedPosition = 0;
    }
}
