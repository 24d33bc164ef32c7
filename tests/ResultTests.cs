/*
 * Drives the result dialog with the shared command runner ("finish", "click", "wait", "show",
 * "hide") and checks the gold paid, the panel state and the level progress after wins and losses,
 * then the key panel shown afterwards. The gold totals read as starting from zero, with level 1 as
 * both the current and the highest level unless a test sets otherwise.
 */
using SDKs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests : GameTest
{
    /// <summary>
    /// Prefix of the first panel, under which the title, award lines and buttons sit.
    /// </summary>
    private const string Panel = "Canvas/ResultDlg/FirstPanel/";

    [Fact]
    public void AWonFirstPassPaysTheLevelAndKillGoldCountsItUpAndGoesHomeToTheNextLevel()
    {
        // A first win on level 1 pays 100 for the level plus the 50 kill gold at once, so the
        // balance is already 150 before any count-up animation.
        Run("finish win 50");
        Assert.True(Find("Canvas/ResultDlg").activeSelf);
        Assert.Equal("Victory_Title", Get<Image>(Panel + "Title").sprite.name);
        Assert.True(Find("Canvas/ResultDlg/PassEffect").activeSelf);
        Assert.Equal(150, CurrencyMgr.Instance.GetGold);
        Assert.Equal("+ 100", Text(Panel + "AwardGold"));
        Assert.Equal("+ 50", Text(Panel + "EnemyGold/Text"));
        Assert.True(Find(Panel + "DoubleBtn").activeSelf);
        Assert.True(Find(Panel + "LevelAward").activeSelf);
        // While the dialog is up, the background music is silenced and the looping environment is
        // hidden; both come back after continuing, checked at the end of this test.
        Assert.Equal(0, Get<AudioSource>("Systems/SoundSys/BgMusic").volume);
        Assert.False(Find("Environment/Loop").activeSelf);
        Assert.Equal(1, SceneControl.Instance.VictoryNumber);
        Assert.Contains("DoFinishLevel level-1", AndroidSDK.Log);
        // Winning the highest level raises it from 1 to 2 straight away, before the player leaves
        // the dialog.
        Assert.Equal(2, GameMgr.Instance.HeightestLevel);
        Assert.Equal("Win", Get<AvatarControl>("Systems/ShowMode/Main/Body_01(Clone)").anim.PlayingClip);

        // After 1.7 s the count-up has moved the kill gold into the award line, so 100 + 50 shows
        // as 150 and the kill line drops to 0, while the balance itself does not change.
        Run("wait 1.7");
        Assert.Equal("+ 150", Text(Panel + "AwardGold"));
        Assert.Equal("+ 0", Text(Panel + "EnemyGold/Text"));

        // Continue is clicked twice, and the balance stays at 150, so the second click pays
        // nothing more; the 0.6 s wait lets the dialog close and the main window return.
        Run("click Canvas/ResultDlg FirstPanelContinueClick", "click Canvas/ResultDlg FirstPanelContinueClick", "wait 0.6");
        Assert.False(Find("Canvas/ResultDlg").activeSelf);
        Assert.True(Find("Canvas/MainWindow").activeSelf);
        Assert.Equal(2, GameMgr.Instance.CurLevel);
        Assert.Equal(150, CurrencyMgr.Instance.GetGold);
        // The music volume goes back to the value SoundSys holds, not to a fixed number.
        Assert.Equal(Get<SoundSys>("Systems/SoundSys").bgMusic.volume, Get<AudioSource>("Systems/SoundSys/BgMusic").volume);
        Assert.True(Find("Environment/Loop").activeSelf);
    }

    [Fact]
    public void OnlyAFirstPassPaysTheLevelGoldAndALossKeepsTheLevel()
    {
        // Level 1 is already passed, so replaying it is no first pass: a win with no kill gold
        // pays 0 and hides both the double button and the kill-gold line.
        GameMgr.Instance.HeightestLevel = 2;
        Run("finish win 0");
        Assert.Equal(0, CurrencyMgr.Instance.GetGold);
        Assert.False(Find(Panel + "DoubleBtn").activeSelf);
        Assert.False(Find(Panel + "EnemyGold").activeSelf);
        Run("click Canvas/ResultDlg FirstPanelContinueClick", "wait 0.6");
        Assert.Equal(2, GameMgr.Instance.CurLevel);

        // A loss still pays its kill gold (0 + 30) and is counted and reported for level 2, but
        // leaves both the current and the highest level at 2.
        Run("finish lose 30");
        Assert.Equal("Failure_Title", Get<Image>(Panel + "Title").sprite.name);
        Assert.False(Find("Canvas/ResultDlg/PassEffect").activeSelf);
        Assert.Equal(30, CurrencyMgr.Instance.GetGold);
        Assert.Equal(1, SceneControl.Instance.FailureNumber);
        Assert.Contains("DoFailLevel level-2", AndroidSDK.Log);
        Run("click Canvas/ResultDlg FirstPanelContinueClick", "wait 0.6");
        Assert.Equal(2, GameMgr.Instance.CurLevel);
        Assert.Equal(2, GameMgr.Instance.HeightestLevel);

        // The first win on level 2 pays 150 for the level on top of the 30 already held, giving
        // 180, and raises the highest level to 3.
        Run("finish win 0");
        Assert.Equal(180, CurrencyMgr.Instance.GetGold);
        Assert.Equal(3, GameMgr.Instance.HeightestLevel);
    }

    [Fact]
    public void TheVideoDoublesTheGoldAndLeaves()
    {
        // The win pays 100 + 20 = 120, and the video doubles it to 240 and counts one watched
        // video.
        Run("finish win 20", "click Canvas/ResultDlg Btn_OnVedioDoubleAwardClick");
        Assert.Equal(240, CurrencyMgr.Instance.GetGold);
        Assert.Equal("+ 240", Text(Panel + "AwardGold"));
        Assert.Equal(1, TaskMgr.Instance.GetVedioNumber);
        // No continue click is needed, since the dialog closes by itself 0.6 s after the doubled
        // reward.
        Run("wait 0.6");
        Assert.False(Find("Canvas/ResultDlg").activeSelf);
        Assert.True(Find("Canvas/MainWindow").activeSelf);
    }

    [Fact]
    public void AnInterstitialShowsOnceTheCountdownHasRun()
    {
        // A second result about 1 s after the first shows no interstitial; only after a further 20
        // s has the countdown run, so that the next result logs the ad.
        Run("finish lose 0", "click Canvas/ResultDlg FirstPanelContinueClick", "wait 1", "finish lose 0");
        Assert.DoesNotContain("ShowAd INTERSTITIAL 12", AndroidSDK.Log);
        Run("click Canvas/ResultDlg FirstPanelContinueClick", "wait 20", "finish lose 0");
        Assert.Contains("ShowAd INTERSTITIAL 12", AndroidSDK.Log);
    }

    [Fact]
    public void TheKeyPanelGrantsAKeyEachOpeningAndOpensTheBoxesAtThree()
    {
        // Each opening of this dialog grants one key: the newest key lights up, its scale tween
        // plays and only its matching point pulses.
        Run("show Canvas/NewUIDlg");
        Assert.Equal(1, CurrencyMgr.Instance.GetKey);
        Assert.Equal("Key_On", Get<Image>("Canvas/NewUIDlg/SecendPanel/Key0").sprite.name);
        Assert.Equal("Key_Off", Get<Image>("Canvas/NewUIDlg/SecendPanel/Key1").sprite.name);
        Assert.True(Get<TweenScale>("Canvas/NewUIDlg/SecendPanel/Key0").enabled);
        Assert.True(Get<TweenAlpha>("Canvas/NewUIDlg/SecendPanel/Point0").enabled);
        Assert.False(Find("Canvas/NewUIDlg/SecendPanel/Point1").activeSelf);
        Assert.True(Find("Canvas/NewUIDlg/SecendPanel/ContinueBtn").activeSelf);
        Assert.False(Find("Canvas/NewUIDlg/SecendPanel/GoLootBtn").activeSelf);

        // Two more openings reach three keys; the tween moves to the third key and stops on the
        // first, and at three the loot button replaces the video button.
        Run("hide Canvas/NewUIDlg", "show Canvas/NewUIDlg", "hide Canvas/NewUIDlg", "show Canvas/NewUIDlg", "wait 0.2");
        Assert.Equal(3, CurrencyMgr.Instance.GetKey);
        Assert.True(Get<TweenScale>("Canvas/NewUIDlg/SecendPanel/Key2").enabled);
        Assert.False(Get<TweenScale>("Canvas/NewUIDlg/SecendPanel/Key0").enabled);
        Assert.NotEqual(Vector3.one, Find("Canvas/NewUIDlg/SecendPanel/Key2").transform.localScale);
        Assert.True(Find("Canvas/NewUIDlg/SecendPanel/GoLootBtn").activeSelf);
        Assert.False(Find("Canvas/NewUIDlg/SecendPanel/VedioBtn").activeSelf);

        Run("click Canvas/NewUIDlg/SecendPanel Btn_OnOpenBoxDlgClick");
        Assert.True(Find("Canvas/BoxDlg").activeSelf);
        Assert.False(Find("Canvas/NewUIDlg").activeSelf);

        // Keys keep counting past three, and reopening shows the key panel again.
        Run("show Canvas/NewUIDlg");
        Assert.Equal(4, CurrencyMgr.Instance.GetKey);
        Assert.True(Find("Canvas/NewUIDlg/SecendPanel").activeSelf);
    }
}
