/*
 * Passes error messages straight to Unity's Debug.LogError.
 */
using UnityEngine;

/// <summary>
/// 日志
/// </summary>
public static class Debugger
{
    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }
}
