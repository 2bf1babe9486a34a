using UnityEngine;

/// <summary>
/// 当前资源版本
/// </summary>
public static class CurrentBundleVersion
{
    /// <summary>
    /// Static readonly, so this value is fixed for the whole run and is set only here.
    /// </summary>
    public static readonly string version = "1.0.0";
}
