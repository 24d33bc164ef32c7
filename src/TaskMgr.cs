using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 任务管理: task counts (task 2 counts watched videos), the level-up hint and the daily sign-in,
/// kept in PlayerPrefs.
/// </summary>
public class TaskMgr
{
    private static TaskMgr _instance;
    public static TaskMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TaskMgr();
            }
            return _instance;
        }
    }

    private readonly string Key_Task = "Key_Task_";
    private readonly string Key_LevelHint = "Key_LevelHint";
    private readonly string Key_SignInNumber = "Key_SignInNumber";
    private readonly string Key_SignInDate = "Key_SignInDate";
    public const int VedioTaskId = 2;

    public void UpdateTask(int id, int number = 1)
    {
        PlayerPrefs.SetInt(Key_Task + id, PlayerPrefs.GetInt(Key_Task + id, 0) + number);
    }

    public int GetVedioNumber
    {
        get { return PlayerPrefs.GetInt(Key_Task + VedioTaskId, 0); }
    }

    public int GetLevelHint
    {
        get { return PlayerPrefs.GetInt(Key_LevelHint, 0); }
    }

    public void AddLevelHintTimes(int number)
    {
        PlayerPrefs.SetInt(Key_LevelHint, GetLevelHint + number);
    }

    /// <summary>
    /// 已签到的天数
    /// </summary>
    public int GetSignInNumber
    {
        get { return PlayerPrefs.GetInt(Key_SignInNumber, 0); }
    }

    /// <summary>
    /// True while today's day is unclaimed: the last claim was on an earlier date.
    /// </summary>
    public bool JudgeSignInCondition()
    {
        return PlayerPrefs.GetString(Key_SignInDate, "") != DateTime.Now.ToString("yyyy-MM-dd");
    }

    /// <summary>
    /// Claims today.
    /// </summary>
    public void GetSignInAward()
    {
        PlayerPrefs.SetInt(Key_SignInNumber, GetSignInNumber + 1);
        PlayerPrefs.SetString(Key_SignInDate, DateTime.Now.ToString("yyyy-MM-dd"));
    }

    /// <summary>
    /// id is 1-based and runs on past the week: id 8 is the first day again, as the eighth day.
    /// </summary>
    public SignInInfo GetSignInInfo(int id)
    {
        List<SignInInfo> list = Launch.Instance.ScriptableObjectAssetsCtr.signInConfig.infoList;
        SignInInfo day = list[(id - 1) % list.Count];
        SignInInfo info = new SignInInfo();
        info.index = id;
        info.awardType = day.awardType;
        info.number = day.number;
        return info;
    }
}
