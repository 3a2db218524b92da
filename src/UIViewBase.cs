using UnityEngine;

/// <summary>
/// Base of the UI views; WindowView derives from it.
/// </summary>
public class UIViewBase : MonoBehaviour
{
}
