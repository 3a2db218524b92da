using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A progress bar drawn by a filled Image, with a text for the progress and one for its title.
/// </summary>
public class ProgressScrollFilled : MonoBehaviour
{
    public Image FilledImage;
    public Text ProgressText;
    public Text TitleText;

    public void Fresh(float progress, string progressText, string titleText)
    {
        FilledImage.fillAmount = progress;
        ProgressText.text = progressText;
        TitleText.text = titleText;
    }
}
