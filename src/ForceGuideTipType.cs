/// <summary>
/// 强制引导提示的类型
/// </summary>
public enum ForceGuideTipType
{
    FocusLevelUpBtn
}
