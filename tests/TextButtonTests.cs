/*
 * Checks that TextButton.SetEnabled switches the component's enabled flag and, when given a
 * colour, sets the label Text to that colour's RGB value; the one-argument call leaves the colour
 * as it was.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextButtonTests : SceneTest
{
    [Fact]
    public void SetEnabledSwitchesTheButtonAndRecoloursItsLabel()
    {
        TextButton button = new GameObject("Button", typeof(RectTransform)).AddComponent<TextButton>();
        button.TextBtn = new GameObject("Label", typeof(RectTransform)).AddComponent<Text>();
        // RGB 255, 242, 62 over 255, the value expected for ColorText.Yellow.
        Color yellow = new Color(255 / 255f, 242 / 255f, 62 / 255f);

        button.SetEnabled(false, TextButton.ColorText.Gray);
        Assert.False(button.enabled);
        Assert.Equal(new Color(163 / 255f, 163 / 255f, 163 / 255f), button.TextBtn.color);

        button.SetEnabled(true, TextButton.ColorText.Yellow);
        Assert.True(button.enabled);
        Assert.Equal(yellow, button.TextBtn.color);

        // With no colour argument only enabled changes, so the label stays yellow.
        button.SetEnabled(false);
        Assert.False(button.enabled);
        Assert.Equal(yellow, button.TextBtn.color);
    }
}
