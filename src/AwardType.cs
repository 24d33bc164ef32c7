/// <summary>
/// 奖励类型
/// </summary>
public enum AwardType
{
    Gold,
    Power,
    Trailing,
    Gun,
    PlayMode
}
