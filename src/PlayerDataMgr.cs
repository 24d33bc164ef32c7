/*
 * Each of the three levels is read from PlayerPrefs on every access, so nothing is cached and a
 * level raised by a LevelUp method shows at once in the matching percent and price. The LevelUp
 * methods only add one to the stored level; they check no price, gold or cap.
 */
using UnityEngine;

/// <summary>
/// 玩家属性: the upgrade levels (1 on a fresh start), with the percents and prices they give.
/// </summary>
public class PlayerDataMgr
{
    private static PlayerDataMgr _instance;
    public static PlayerDataMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PlayerDataMgr();
            }
            return _instance;
        }
    }

    private readonly string Key_HealthLevel = "Key_HealthLevel";
    private readonly string Key_DamageLevel = "Key_DamageLevel";
    private readonly string Key_CoinLevel = "Key_CoinLevel";

    public int CurHealthLevel
    {
        get { return PlayerPrefs.GetInt(Key_HealthLevel, 1); }
    }

    public int CurDamageLevel
    {
        get { return PlayerPrefs.GetInt(Key_DamageLevel, 1); }
    }

    public int CurCoinLevel
    {
        get { return PlayerPrefs.GetInt(Key_CoinLevel, 1); }
    }

    // Each level adds 5% shoot speed, 5% damage or 10% coins; a level costs 100 gold more than the
    // last, starting at 100.
    public int GetCurShootPercent()
    {
        // Example: health level 3 gives (3 - 1) * 5 = 10 percent shoot speed; the health level is
        // the one that drives shoot speed here.
        return (CurHealthLevel - 1) * 5;
    }

    public int GetCurDamagePercent()
    {
        return (CurDamageLevel - 1) * 5;
    }

    public int GetMultiplierPercent()
    {
        return (CurCoinLevel - 1) * 10;
    }

    public int GetLevelUpShootSpeedNeedCoin()
    {
        // The price is for leaving the current level: at level 3 the next step costs 3 * 100 =
        // 300.
        return CurHealthLevel * 100;
    }

    public int GetLevelUpDamageNeedCoin()
    {
        return CurDamageLevel * 100;
    }

    public int GetLevelUpCoinMultiplierNeedCoin()
    {
        return CurCoinLevel * 100;
    }

    public void LevelUpHealthLevel()
    {
        PlayerPrefs.SetInt(Key_HealthLevel, CurHealthLevel + 1);
    }

    public void LevelUpDamageLevel()
    {
        PlayerPrefs.SetInt(Key_DamageLevel, CurDamageLevel + 1);
    }

    public void LevelUpCoinMultiplier()
    {
        PlayerPrefs.SetInt(Key_CoinLevel, CurCoinLevel + 1);
    }
}
