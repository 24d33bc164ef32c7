/// <summary>
/// 枪的品质
/// </summary>
public enum GunGradeType
{
    White,
    Blue,
    Violet,
    Orange
}
