/*
 * A Button that also keeps a reference to its label Text, so a single call can switch the button
 * on or off and recolor that label.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextButton : Button
{
    public enum ColorText
    {
        None,
        Yellow,
        Gray,
        White,
    }

    public Text TextBtn;

    /// <summary>
    /// 设置是否启用了
    /// </summary>
    /// <param name="enabled"></param>
    /// <param name="textColor">设置text的颜色</param>
    public void SetEnabled(bool enabled, ColorText textColor = ColorText.None)
    {
        // Enables or disables the Button component itself, and a disabled component receives no
        // pointer events.
        this.enabled = enabled;

        // None changes only the enabled state and leaves the label color as it is.
        if (ColorText.None == textColor)
        {
            return;
        }

        if (ColorText.Yellow == textColor)
        {
            // Channels are written on a 0–255 scale and divided by 255f because Color takes values
            // from 0 to 1, e.g. 242 / 255f ≈ 0.949.
            TextBtn.color = new Color(255 / 255f, 242 / 255f, 62 / 255f);
        }
        else if (ColorText.Gray == textColor)
        {
            TextBtn.color = new Color(163 / 255f, 163 / 255f, 163 / 255f);
        }
        else if (ColorText.White == textColor)
        {
            TextBtn.color = Color.white;
        }
    }
}
