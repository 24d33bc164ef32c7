/// <summary>
/// 货币类型
/// </summary>
public enum CurrencyType
{
    Gold,
    Key
}
