using System;
using UnityEngine;

/// <summary>
/// 货币管理: gold and keys, kept in PlayerPrefs.
/// </summary>
public class CurrencyMgr
{
    private static CurrencyMgr _instance;
    public static CurrencyMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new CurrencyMgr();
            }
            return _instance;
        }
    }

    private readonly string Key_Currency = "Key_Currency_";

    public int GetGold
    {
        get { return GetCurrency(CurrencyType.Gold); }
    }

    public int GetKey
    {
        get { return GetCurrency(CurrencyType.Key); }
    }

    private int GetCurrency(CurrencyType type)
    {
        return PlayerPrefs.GetInt(Key_Currency + type, 0);
    }

    public void AddCurrency(CurrencyType type, int number)
    {
        PlayerPrefs.SetInt(Key_Currency + type, GetCurrency(type) + number);
    }

    /// <summary>
    /// Takes number where enough is held and answers true; else takes nothing and answers false.
    /// </summary>
    public void PayCurrency(CurrencyType type, int number, Action<bool> callBack)
    {
        bool isEnough = GetCurrency(type) >= number;
        if (isEnough)
        {
            AddCurrency(type, -number);
        }
        callBack(isEnough);
    }
}
