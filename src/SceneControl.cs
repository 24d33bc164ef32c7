using UnityEngine;

/// <summary>
/// 关卡流程: the outcome of the stage just played, the win and loss counts, the interstitial's
/// pacing, and the way home.
/// </summary>
public class SceneControl
{
    private static SceneControl _instance;
    public static SceneControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SceneControl();
            }
            return _instance;
        }
    }

    private readonly string Key_VictoryNumber = "Key_VictoryNumber";
    private readonly string Key_FailureNumber = "Key_FailureNumber";
    //插屏广告间隔
    private const float AdInterval = 20;
    private float adStartTime = -1;
    private bool isCompleteStage;
    private bool isFirstPass;
    private int killAwardGold;

    public bool IsCompleteStage
    {
        get { return isCompleteStage; }
    }

    public int GetCurKillAwardGold
    {
        get { return killAwardGold; }
    }

    /// <summary>
    /// The stage just won was the highest level reached.
    /// </summary>
    public bool GetIsFirstPass
    {
        get { return isFirstPass; }
    }

    /// <summary>
    /// The stage index (0-based) of the level being played, whose boss suit is on offer.
    /// </summary>
    public int GetCurPassBossLevel
    {
        get { return GameMgr.Instance.CurLevel - 1; }
    }

    public int VictoryNumber
    {
        get { return PlayerPrefs.GetInt(Key_VictoryNumber, 0); }
        set { PlayerPrefs.SetInt(Key_VictoryNumber, value); }
    }

    public int FailureNumber
    {
        get { return PlayerPrefs.GetInt(Key_FailureNumber, 0); }
        set { PlayerPrefs.SetInt(Key_FailureNumber, value); }
    }

    /// <summary>
    /// True once the countdown started by StartCountdown has run its time.
    /// </summary>
    public bool IsCanShowAD
    {
        get { return adStartTime >= 0 && Time.time - adStartTime >= AdInterval; }
    }

    public void StartCountdown()
    {
        adStartTime = Time.time;
    }

    /// <summary>
    /// The stage ends: records the outcome and opens the result dialog. A first pass raises the
    /// highest level.
    /// </summary>
    public void FinishStage(bool isComplete, int killGold)
    {
        isCompleteStage = isComplete;
        killAwardGold = killGold;
        isFirstPass = isComplete && GameMgr.Instance.CurLevel == GameMgr.Instance.HeightestLevel;
        if (isFirstPass)
        {
            GameMgr.Instance.HeightestLevel += 1;
        }
        UIMgr.Instance.ShowDlg(UIDlgId.ResultDlg);
    }

    /// <summary>
    /// Back to the main window, with the music and the loop scenery the result screen turned off;
    /// after a won stage the next level is played.
    /// </summary>
    public void GoBackHomeWindow(RoadType roadType)
    {
        SoundSys.Instance.BGMusicVolumeControl(SoundSys.Instance.bgMusic.volume);
        TestEnvironment.Instance.loopEnvironment.SetActive(true);
        if (isCompleteStage)
        {
            GameMgr.Instance.CurLevel += 1;
        }
        SceneGen.Instance.ResetRoad(roadType);
        MainWindow.Instance.PlayFadeInEffect();
    }
}
