using UnityEngine;

/// <summary>
/// 体力管理
/// </summary>
public class PowMgr
{
    private static PowMgr _instance;
    public static PowMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PowMgr();
            }
            return _instance;
        }
    }

    private readonly string Key_Pow = "Key_Pow";
    private const int MaxPow = 30;

    /// <summary>
    /// Adds power; isOverflow lets it rise past the maximum, as a reward does.
    /// </summary>
    public void AddPow(int number, bool isOverflow)
    {
        int pow = PlayerPrefs.GetInt(Key_Pow, MaxPow) + number;
        PlayerPrefs.SetInt(Key_Pow, isOverflow ? pow : Mathf.Min(pow, MaxPow));
    }
}
