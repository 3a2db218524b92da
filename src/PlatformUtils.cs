using UnityEngine;

/// <summary>
/// Whether the game runs in the editor or on a device.
/// </summary>
public enum EnviormentType
{
    Editor,
    Device,
}

/// <summary>
/// What the running application reports about itself.
/// </summary>
public static class PlatformUtils
{
    public static EnviormentType EnviormentTy
    {
        get
        {
            RuntimePlatform platform = Application.platform;
            bool isEditor = platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor;
            return isEditor ? EnviormentType.Editor : EnviormentType.Device;
        }
    }

    public static RuntimePlatform PlatformTy
    {
        get { return Application.platform; }
    }

    public static string GetProductName()
    {
        return Application.productName;
    }

    public static string GetBuildGUID()
    {
        return Application.buildGUID;
    }

    public static string GetInstallerName()
    {
        return Application.installerName;
    }

    public static string GetIdentifier()
    {
        return Application.identifier;
    }

    /// <summary>
    /// The channel the app was installed through, as its installer reports it; the given
    /// channel when no installer is known.
    /// </summary>
    public static string GetAppInfoChannel(int defaultChannel)
    {
        string installer = GetInstallerName();
        return string.IsNullOrEmpty(installer) ? defaultChannel.ToString() : installer;
    }
}
