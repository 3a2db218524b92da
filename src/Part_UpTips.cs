/*
 * Shows the given content in TipsText in the given color; TipsText must be assigned before Init.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A floating tip.
/// </summary>
public class Part_UpTips : MonoBehaviour
{
    public Text TipsText;

    public void Init(string content, Color color)
    {
        TipsText.text = content;
        TipsText.color = color;
    }
}
