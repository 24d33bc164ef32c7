/// <summary>
/// 层级
/// </summary>
public static class Layer
{
    public const int Player = 8;
}
