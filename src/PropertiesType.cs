/// <summary>
/// 可升级的属性
/// </summary>
public enum PropertiesType
{
    ShootSpeed,
    Damage,
    CoinMultiplier
}
