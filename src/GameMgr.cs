using UnityEngine;

/// <summary>
/// 关卡进度: the level being played and the highest level reached, both 1 on a fresh start.
/// </summary>
public class GameMgr
{
    private static GameMgr _instance;
    public static GameMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameMgr();
            }
            return _instance;
        }
    }

    private readonly string Key_CurLevel = "Key_CurLevel";
    private readonly string Key_HeightestLevel = "Key_HeightestLevel";

    public int CurLevel
    {
        get { return PlayerPrefs.GetInt(Key_CurLevel, 1); }
        set { PlayerPrefs.SetInt(Key_CurLevel, value); }
    }

    public int HeightestLevel
    {
        get { return PlayerPrefs.GetInt(Key_HeightestLevel, 1); }
        set { PlayerPrefs.SetInt(Key_HeightestLevel, value); }
    }
}
