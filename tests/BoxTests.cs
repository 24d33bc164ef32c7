/*
 * The tests open the box dialog through the command runner or call its button handlers directly,
 * then check the key, gold, skin and video counters and which of the dialog's children are shown.
 * Each test starts from the empty saved data that GameTest sets up. Boxes are the children of
 * BoxGroup and are read again after every step, so each check sees the current state. The asserts
 * fix the costs: one key per unopened box, nothing for a box that is already open, and three keys
 * for one video.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoxTests : GameTest
{
    /// <summary>
    /// The index counts down the BoxGroup children. The first test checks that there are nine of
    /// them.
    /// </summary>
    private static Transform Box(int index)
    {
        return Find("Canvas/BoxDlg/BoxGroup").transform.GetChild(index);
    }

    [Fact]
    public void ABoxTakesAKeyOpensOnceAndGrantsItsPrize()
    {
        // With one key, only the first key icon (Key0) shows, as the asserts below check.
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Key, 1);
        Run("show Canvas/BoxDlg", "wait 0.1");
        Assert.Equal(9, Find("Canvas/BoxDlg/BoxGroup").transform.childCount);
        Assert.True(Find("Canvas/BoxDlg/Keys/Key0").activeSelf);
        Assert.False(Find("Canvas/BoxDlg/Keys/Key1").activeSelf);
        Assert.False(Find("Canvas/BoxDlg/HomeBtn").activeSelf);

        // SendMessage calls the handler by name on the box. The key is taken at once, but the
        // opened look only shows after the 0.6 second wait.
        Box(0).SendMessage("Btn_OnOpenBoxClick");
        Assert.Equal(0, CurrencyMgr.Instance.GetKey);
        Run("wait 0.6");
        Assert.False(Box(0).Find("Box").gameObject.activeSelf);
        Assert.NotNull(Box(0).Find("OpenBoxEffect(Clone)"));
        // The prize is random, so the check passes if either a skin is shown (under ModeParent or
        // TrailIcon) or gold has reached at least 7.
        int gold = CurrencyMgr.Instance.GetGold;
        bool skin = Box(0).Find("ModeParent").gameObject.activeSelf || Box(0).Find("TrailIcon").gameObject.activeSelf;
        Assert.True(skin || gold >= 7);
        // With no keys left, the key row hides and the video and home buttons appear.
        Assert.False(Find("Canvas/BoxDlg/Keys").activeSelf);
        Assert.True(Find("Canvas/BoxDlg/VedioBtn").activeSelf);
        Assert.True(Find("Canvas/BoxDlg/HomeBtn").activeSelf);

        // Clicking a box that is already open does not spend the key, so the count stays at 1.
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Key, 1);
        Box(0).SendMessage("Btn_OnOpenBoxClick");
        Assert.Equal(1, CurrencyMgr.Instance.GetKey);
        // The key is removed again, so box 1 is clicked with zero keys. It shows the
        // not-enough-keys hint and stays closed.
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Key, -1);
        Box(1).SendMessage("Btn_OnOpenBoxClick");
        Run("wait 0.6");
        Assert.Equal("钥匙不足", Text("Canvas/HintText"));
        Assert.True(Box(1).Find("Box").gameObject.activeSelf);

        // One video grants three keys (0 to 3), counts one watched video, lights Key2 and hides
        // the video button.
        Run("click Canvas/BoxDlg Btn_OnVedioGetThreeKeyClick");
        Assert.Equal(3, CurrencyMgr.Instance.GetKey);
        Assert.Equal(1, TaskMgr.Instance.GetVedioNumber);
        Assert.True(Find("Canvas/BoxDlg/Keys/Key2").activeSelf);
        Assert.False(Find("Canvas/BoxDlg/VedioBtn").activeSelf);
        // The key K command adds nine keys here: 3 becomes 12.
        Run("key K");
        Assert.Equal(12, CurrencyMgr.Instance.GetKey);
    }

    [Fact]
    public void AfterNineOpeningsTheKeysAndTheVideoButtonHide()
    {
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Key, 10);
        Run("show Canvas/BoxDlg", "wait 0.1");
        // Ten keys minus nine openings leaves 1, which the check after the wait confirms.
        for (int i = 0; i < 9; i++)
        {
            Box(i).SendMessage("Btn_OnOpenBoxClick");
        }
        Run("wait 0.6");
        Assert.Equal(1, CurrencyMgr.Instance.GetKey);
        Assert.False(Find("Canvas/BoxDlg/Keys").activeSelf);
        Assert.False(Find("Canvas/BoxDlg/VedioBtn").activeSelf);
        // When all boxes are open and one key is left, the home button stays hidden. This differs
        // from the zero-key case in the first test.
        Assert.False(Find("Canvas/BoxDlg/HomeBtn").activeSelf);
    }

    [Fact]
    public void TheTopPrizeIsGoldOrABoxSkinNotYetOwned()
    {
        GameMgr.Instance.HeightestLevel = 7;
        bool body = false, trail = false;
        // Shows the dialog up to 40 times, stopping early once both a body skin (Skin has a child)
        // and a trail sprite named Trail_0… have been seen as the top prize.
        for (int i = 0; i < 40 && !(body && trail); i++)
        {
            Run("show Canvas/BoxDlg", "wait 0.1");
            body |= Find("Canvas/BoxDlg/TopAward/Skin").activeSelf && Engine.Find("Canvas/BoxDlg/TopAward/Skin").transform.childCount > 0;
            trail |= Find("Canvas/BoxDlg/TopAward/Trail").activeSelf && Get<Image>("Canvas/BoxDlg/TopAward/Trail").sprite.name.StartsWith("Trail_0");
            // The gold label in the top prize reads 150 on every showing.
            Assert.Equal("150", Text("Canvas/BoxDlg/TopAward/Gold/Text"));
            Run("hide Canvas/BoxDlg");
        }
        Assert.True(body && trail);

        // Once these skins are owned, the top prize is gold on each of the ten showings below.
        SkinMgr.Instance.AddSkin(5, SkinBaseItem.SkinType.PlayBody);
        SkinMgr.Instance.AddSkin(4, SkinBaseItem.SkinType.Trailing);
        SkinMgr.Instance.AddSkin(5, SkinBaseItem.SkinType.Trailing);
        for (int i = 0; i < 10; i++)
        {
            Run("show Canvas/BoxDlg", "wait 0.1");
            Assert.True(Find("Canvas/BoxDlg/TopAward/Gold").activeSelf);
            Run("hide Canvas/BoxDlg");
        }
    }

    [Fact]
    public void GoingHomeOpensTheUnlockGunDialogForANewGunElseEveryThreeWinsTheVideoSkinDialog()
    {
        GameMgr.Instance.HeightestLevel = 2;
        GameMgr.Instance.CurLevel = 2;
        // At highest level 2, going home closes the box dialog, opens the unlock-gun dialog and
        // saves "2" as the new unlock.
        Run("show Canvas/BoxDlg", "click Canvas/BoxDlg Btn_OnGoBackMainWindowClick");
        Assert.False(Find("Canvas/BoxDlg").activeSelf);
        Assert.True(Find("Canvas/UnLockGunDlg").activeSelf);
        Assert.Equal("2", PlayerPrefs.GetString("Key_NewUnlock"));

        Run("hide Canvas/UnLockGunDlg");
        // With gun 2 owned there is no new gun to show, so the victory video dialog opens. The
        // victory count drops from 4 to 1, three lower.
        SkinMgr.Instance.AddSkin(2, SkinBaseItem.SkinType.Gun);
        SceneControl.Instance.VictoryNumber = 4;
        Run("show Canvas/BoxDlg", "click Canvas/BoxDlg Btn_OnGoBackMainWindowClick");
        Assert.False(Find("Canvas/UnLockGunDlg").activeSelf);
        Assert.True(Find("Canvas/VictoryVedioDlg").activeSelf);
        Assert.Equal(1, SceneControl.Instance.VictoryNumber);
    }
}
