/// <summary>
/// 赛道类型
/// </summary>
public enum RoadType
{
    normal,
    Boss,
    Bonus,
    Guide
}
