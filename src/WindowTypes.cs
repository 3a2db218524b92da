/// <summary>
/// What a window does when it is closed.
/// </summary>
public enum CloseWinType
{
}

/// <summary>
/// How a window is displayed.
/// </summary>
public enum WinDisplayType
{
}

/// <summary>
/// The layer a window is drawn on.
/// </summary>
public enum DepthType
{
    NormalWindow,
}
