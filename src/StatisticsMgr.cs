/// <summary>
/// 统计事件
/// </summary>
public class StatisticsMgr
{
    public enum StatisticsType
    {
        QianDao = 1
    }
}
