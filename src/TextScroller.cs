using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A Text inside a ScrollRect that text is added to, on a new line where that is allowed.
/// </summary>
public class TextScroller : MonoBehaviour
{
    public Text ContentText;
    public ScrollRect Scroll;

    /// <summary>
    /// With canNewText the text starts a new line; otherwise it continues the last one.
    /// </summary>
    public void AddTextCheckCanNewText(string text, bool canNewText)
    {
        if (canNewText && !string.IsNullOrEmpty(ContentText.text))
        {
            ContentText.text += "\n";
        }
        ContentText.text += text;
    }

    public void MoveBottom()
    {
        Scroll.verticalNormalizedPosition = 0;
    }
}
