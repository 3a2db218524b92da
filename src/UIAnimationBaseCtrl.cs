using UnityEngine;

/// <summary>
/// Base of the animations a window plays when it opens or closes.
/// </summary>
public class UIAnimationBaseCtrl : MonoBehaviour
{
}
