using System;

/// <summary>
/// 签到配置; number is the amount, or the skin id for a skin award.
/// </summary>
[Serializable]
public class SignInInfo
{
    public int index;
    public AwardType awardType;
    public int number;
}
