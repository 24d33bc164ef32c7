/// <summary>
/// 打点事件Id
/// </summary>
public static class TrackEventType
{
    /// <summary>
    /// Constants are inlined at compile time into the code that uses them.
    /// </summary>
    public const int SetRoleBaseGoldUnLock = 101;
    public const int SetTrailBaseGoldUnlock = 102;
}
