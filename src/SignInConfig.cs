using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 签到配置表 (Resources/SignInConfig): the days of one week.
/// </summary>
public class SignInConfig : ScriptableObject
{
    public List<SignInInfo> infoList;
}
