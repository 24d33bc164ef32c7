/*
 * Runs the seven-day sign-in dialog through single claims, doubled claims and the rollover into a
 * new week, placing the player on a given day through the saved sign-in count and date in
 * PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

public class SignInTests : GameTest
{
    private const string Panel = "Canvas/SignInDlg/Panel/";

    [Fact]
    public void TodayIsClaimedOnceAndTheDialogPopsOut()
    {
        Run("show Canvas/SignInDlg");
        // With no sign-ins, day 1 is selected and later days are masked; the double button shows,
        // while the exit button waits for a claim.
        Assert.Equal("第一天", Text(Panel + "Day1/Day"));
        Assert.Equal("第七天", Text(Panel + "Day7/Day"));
        Assert.Equal("金币+100", Text(Panel + "Day1/Message"));
        Assert.Equal("体力+5", Text(Panel + "Day2/Message"));
        Assert.True(Find(Panel + "Day4/TrailImage").activeSelf);
        Assert.Equal("Trail_03", Get<UnityEngine.UI.Image>(Panel + "Day4/TrailImage").sprite.name);
        Assert.True(Find(Panel + "Day1/Select").activeSelf);
        Assert.True(Find(Panel + "Day2/Mask").activeSelf);
        Assert.True(Find(Panel + "DoubleBtn").activeSelf);
        Assert.False(Find(Panel + "ExitBtn").activeSelf);

        // Claiming pays day 1's 100 gold, ticks it, swaps the get button for exit and closes the
        // dialog 0.3 s later.
        Run("click Canvas/SignInDlg Btn_OnGetAwardClick");
        Assert.Equal(100, CurrencyMgr.Instance.GetGold);
        Assert.True(Find(Panel + "Day1/Tick").activeSelf);
        Assert.True(Find(Panel + "ExitBtn").activeSelf);
        Assert.False(Find(Panel + "GetBtn").activeSelf);
        Run("wait 0.3");
        Assert.False(Find("Canvas/SignInDlg").activeSelf);

        // Reopening on the same day keeps the claimed state, and a further claim pays nothing, so
        // gold stays at 100.
        Run("show Canvas/SignInDlg");
        Assert.True(Find(Panel + "ExitBtn").activeSelf);
        Assert.False(Find(Panel + "GetBtn").activeSelf);
        Assert.True(Find(Panel + "Day2/Mask").activeSelf);
        Run("click Canvas/SignInDlg Btn_OnGetAwardClick");
        Assert.Equal(100, CurrencyMgr.Instance.GetGold);
    }

    [Fact]
    public void TheDoubleButtonPaysTwiceAfterTheVideo()
    {
        // One earlier sign-in makes today day 2, whose reward is the +5 shown in the previous
        // test.
        PlayerPrefs.SetInt("Key_SignInNumber", 1);
        Run("show Canvas/SignInDlg", "click Canvas/SignInDlg Btn_OnDoubleGetAwardClick");
        // Power ends 10 above the 30 it is compared against, twice the +5, and the sign-in count
        // reaches 2.
        Assert.Equal(10, PlayerPrefs.GetInt("Key_Pow", 0) - 30);
        Assert.Equal(1, TaskMgr.Instance.GetVedioNumber);
        Assert.Equal(2, TaskMgr.Instance.GetSignInNumber);
    }

    [Fact]
    public void TheNextDaysFollowIntoTheNextWeekAndABodyDayWearsTheBody()
    {
        // Six sign-ins, the last one yesterday, make today day 7; day 6 is ticked and day 7 offers
        // no double button.
        PlayerPrefs.SetInt("Key_SignInNumber", 6);
        PlayerPrefs.SetString("Key_SignInDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        Run("show Canvas/SignInDlg");
        Assert.True(Find(Panel + "Day7/Select").activeSelf);
        Assert.True(Find(Panel + "Day6/Tick").activeSelf);
        Assert.False(Find(Panel + "DoubleBtn").activeSelf);
        Animation model = Get<AvatarControl>(Panel + "Day7/ModeParent/Body_04(Clone)").anim;
        // The day-7 body plays Show_02 after about 1 s and is back on Show_01 two seconds later.
        Run("wait 1.1");
        Assert.Equal("Show_02", model.PlayingClip);
        Run("wait 2");
        Assert.Equal("Show_01", model.PlayingClip);

        // Claiming a body day both grants and wears body 4 at once and plays the upgrade effect on
        // the player.
        Run("click Canvas/SignInDlg Btn_OnGetAwardClick");
        Assert.True(SkinMgr.Instance.JudgeSkinSwitch(4, SkinBaseItem.SkinType.PlayBody));
        Assert.Equal(4, SkinMgr.Instance.GetPlayerModeIndex);
        Assert.NotNull(Engine.Find("Systems/Player/Body_04(Clone)"));
        Assert.NotNull(Engine.Find("Systems/Player/UpGradeEffect(Clone)"));

        // Backdating the date again makes the next opening a new day; the week rolls over, so the
        // first slot now holds index 8 with day 1's reward, selected and unticked.
        PlayerPrefs.SetString("Key_SignInDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        Run("wait 0.3", "show Canvas/SignInDlg");
        Assert.Equal(8, Get<SignInItem>(Panel + "Day1").info.index);
        Assert.Equal("金币+100", Text(Panel + "Day1/Message"));
        Assert.True(Find(Panel + "Day1/Select").activeSelf);
        Assert.False(Find(Panel + "Day1/Tick").activeSelf);
    }
}
