/// <summary>
/// What PlayFramePrefab does when a one-shot run ends.
/// </summary>
public enum PlayFrameEndType
{
    Disable,
    Destroy,
}

/// <summary>
/// How PlayFramePrefab walks its sprite list.
/// </summary>
public enum PlayFrameType
{
    // Plays the list once, then runs EndType.
    Once,
    Repeat,
    PingPong,
}
