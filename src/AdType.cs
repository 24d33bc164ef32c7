/// <summary>
/// 广告类型
/// </summary>
public enum AdType
{
    BANNER,
    VIDEO,
    INTERSTITIAL
}
