/// <summary>
/// 签到的第几天
/// </summary>
public enum DayType
{
    One = 1,
    Two = 2,
    Three = 3,
    Four = 4,
    Five = 5,
    Six = 6,
    Seven = 7
}
