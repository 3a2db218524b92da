using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a number between a prefix and a suffix.
/// </summary>
public class NumScrollTool : MonoBehaviour
{
    public Text NumText;

    public void Fresh(float num, string prefix, string suffix)
    {
        NumText.text = prefix + num + suffix;
    }
}
