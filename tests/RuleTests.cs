using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The managers' rules that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void PayTakesThePriceOrTakesNothingWhenShort()
    {
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, 100);
        bool paid = false;
        CurrencyMgr.Instance.PayCurrency(CurrencyType.Gold, 60, ok => paid = ok);
        Assert.True(paid);
        Assert.Equal(40, CurrencyMgr.Instance.GetGold);
        CurrencyMgr.Instance.PayCurrency(CurrencyType.Gold, 60, ok => paid = ok);
        Assert.False(paid);
        Assert.Equal(40, CurrencyMgr.Instance.GetGold);
        CurrencyMgr.Instance.PayCurrency(CurrencyType.Key, 1, ok => paid = ok);
        Assert.False(paid);
    }

    [Fact]
    public void SkinsAreOwnedAndWornAndTheBossSuitIsWornOnlyForItsTrial()
    {
        SkinMgr skin = SkinMgr.Instance;
        Assert.True(skin.JudgeSkinSwitch(1, SkinBaseItem.SkinType.PlayBody));
        Assert.False(skin.JudgeSkinSwitch(2, SkinBaseItem.SkinType.PlayBody));
        skin.AddSkin(2, SkinBaseItem.SkinType.PlayBody);
        Assert.True(skin.JudgeSkinSwitch(2, SkinBaseItem.SkinType.PlayBody));
        Assert.Equal(2, skin.GetPlayerModeIndex);
        skin.SwitchSkin(1, SkinBaseItem.SkinType.PlayBody);
        Assert.Equal(1, skin.GetPlayerModeIndex);
        Assert.Equal(1, skin.GetGunModeIndex);

        skin.OnTrailBossSuit(new SkinDataId(6, 4, 6));
        Assert.Equal(6, skin.GetPlayerModeIndex);
        Assert.Equal(4, skin.GetGunModeIndex);
        Assert.Equal(6, skin.GetTrailIndex);
        Assert.False(skin.JudgeSkinSwitch(6, SkinBaseItem.SkinType.PlayBody));
        skin.ReturnSkinDataId();
        Assert.Equal(1, skin.GetPlayerModeIndex);
        Assert.Equal(1, skin.GetGunModeIndex);

        Restart();
        Assert.True(SkinMgr.Instance.JudgeSkinSwitch(2, SkinBaseItem.SkinType.PlayBody));
        Assert.Equal(new[] { 3 }, SkinMgr.Instance.GetNotUnlockPlayMode(SkinBaseItem.GetSkinType.GoldBuy));
    }

    [Fact]
    public void SignInClaimsOnceADayAndTheDaysRunWeekAfterWeek()
    {
        TaskMgr task = TaskMgr.Instance;
        Assert.True(task.JudgeSignInCondition());
        task.GetSignInAward();
        Assert.False(task.JudgeSignInCondition());
        Assert.Equal(1, task.GetSignInNumber);
        PlayerPrefs.SetString("Key_SignInDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        Assert.True(task.JudgeSignInCondition());

        SignInInfo first = task.GetSignInInfo(1);
        SignInInfo eighth = task.GetSignInInfo(8);
        Assert.Equal(8, eighth.index);
        Assert.Equal(first.awardType, eighth.awardType);
        Assert.Equal(first.number, eighth.number);
        Assert.Equal(AwardType.PlayMode, task.GetSignInInfo(14).awardType);
    }

    [Fact]
    public void SoundSwitchesAreReadAgainAtEachStart()
    {
        SoundManager.Instance.SetBgMusicStatus();
        SoundManager.Instance.SetSoundEffectStatus();
        Restart();
        Assert.False(SoundManager.Instance.GetBgMusicStatus);
        Assert.False(SoundManager.Instance.GetSoundEffectStatus);
        Assert.True(SoundManager.Instance.GetVibrateStatus);

        PlayerPrefs.SetInt("Key_BGMusicStatus", 1);
        Restart();
        Assert.True(SoundManager.Instance.GetBgMusicStatus);
        Assert.False(SoundManager.Instance.GetSoundEffectStatus);
    }
}
