using UnityEngine;

/// <summary>
/// The project's log entry point.
/// </summary>
public static class TDebug
{
    public static void LogErrorFormat(string format, params object[] args)
    {
        Debug.LogErrorFormat(format, args);
    }
}
