using System;
using UnityEngine;

/// <summary>
/// Holds sprites for frame animations.
/// </summary>
public class SpritePrefab : MonoBehaviour
{
    [Serializable]
    public class SpriteData
    {
        public Sprite Sp;
    }
}
