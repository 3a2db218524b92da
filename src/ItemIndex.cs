using UnityEngine;

/// <summary>
/// Marks an item the guide points at.
/// </summary>
public class ItemIndex : MonoBehaviour
{
}
