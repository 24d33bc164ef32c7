/// <summary>
/// 赛道上的道具类型
/// </summary>
public enum PropType
{
    Gold,
    Power
}
