/// <summary>
/// 提示Id, the index of the tip in UIMgr
/// </summary>
public enum UITipId
{
    ForceGuideTip
}
