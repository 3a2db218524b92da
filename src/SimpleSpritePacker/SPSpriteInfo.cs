namespace SimpleSpritePacker
{
    /// <summary>
    /// Information on one packed sprite.
    /// </summary>
    [System.Serializable]
    public class SPSpriteInfo
    {
    }
}
