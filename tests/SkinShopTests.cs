/*
 * Opens the skin shop with a chosen gold balance and checks its pages, the random unlock purchase,
 * the rule that only owned skins can be worn, swipe paging and the boss body unlocked by videos.
 * Pages are children of the scroll content: 0 to 3 are the body groups and 4 holds trails, and
 * within a group the item at child i is skin index i + 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkinShopTests : GameTest
{
    private const string Dlg = "Canvas/SkinDlg/";

    /// <summary>
    /// Returns one page group by its position under the scroll content.
    /// </summary>
    private static Transform Group(int index)
    {
        return Find(Dlg + "ScrollView/Content").transform.GetChild(index);
    }

    /// <summary>
    /// Gold is added before the dialog opens, so its prices and button states are built from that
    /// balance; the checks wait 0.1 s.
    /// </summary>
    private static void Open(int gold)
    {
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, gold);
        Run("show Canvas/SkinDlg", "wait 0.1");
    }

    [Fact]
    public void OpeningShowsTheBodyPagesWithTheirHeadersAndTheWornBody()
    {
        Open(2000);
        // Only body 1 is owned and worn: the first page counts 1 of 3 and marks item 0 as worn and
        // selected, while item 1 is locked, masked and drawn black.
        Assert.Equal("2000", Text(Dlg + "GoldText"));
        Assert.Equal(4, Find(Dlg + "PageDots").transform.childCount);
        Assert.True(Group(0).gameObject.activeSelf);
        Assert.False(Group(4).gameObject.activeSelf);
        Assert.Equal("金币解锁", Group(0).Find("Segmentation(Clone)/Desc").GetComponent<Text>().text);
        Assert.Equal("1/3", Group(0).Find("Segmentation(Clone)/Count").GetComponent<Text>().text);
        Assert.Equal("领主解锁", Group(3).Find("Segmentation(Clone)/Desc").GetComponent<Text>().text);
        Assert.Equal("SkinBg_Worn", Group(0).GetChild(0).Find("Bg").GetComponent<Image>().sprite.name);
        Assert.True(Group(0).GetChild(0).Find("Select").gameObject.activeSelf);
        Assert.Equal("SkinBg_Locked", Group(0).GetChild(1).Find("Bg").GetComponent<Image>().sprite.name);
        Assert.True(Group(0).GetChild(1).Find("Mask").gameObject.activeSelf);
        Assert.Equal(Color.black, Group(0).GetChild(1).GetComponentInChildren<Renderer>().material.color);
        // With 2000 gold the 1500 random price is affordable, shown by the Enough sprite.
        Assert.Equal("1500", Text(Dlg + "UnlockBtn/RandomBtn/Price"));
        Assert.Equal("RandomBtn_Enough", Get<Image>(Dlg + "UnlockBtn/RandomBtn").sprite.name);

        // Switching to tab 3 shows the trail group, lowers the random price to 750 and colours the
        // trail tab orange and the body tab grey.
        Run("click Canvas/SkinDlg Btn_OnChangePanelClick 3");
        Assert.False(Group(0).gameObject.activeSelf);
        Assert.True(Group(4).gameObject.activeSelf);
        Assert.Equal("Trail_01", Group(4).GetChild(0).Find("Icon").GetComponent<Image>().sprite.name);
        Assert.Equal("750", Text(Dlg + "UnlockBtn/RandomBtn/Price"));
        Assert.Equal(new Color(1, 0.6f, 0), Get<Image>(Dlg + "TrailBtn").color);
        Assert.Equal(Color.gray, Get<Image>(Dlg + "BodyBtn").color);
    }

    [Fact]
    public void RandomBuyTakesThePriceFlashesThenOwnsAndWearsALockedBody()
    {
        Open(2000);
        // The purchase charges 2000 - 1500 = 500 at once and raises an input mask during the
        // reveal, which is gone after 4 s.
        Run("click Canvas/SkinDlg/UnlockBtn Btn_OnRandomBuyClick");
        Assert.Equal(500, CurrencyMgr.Instance.GetGold);
        Assert.Equal("500", Text(Dlg + "GoldText"));
        Assert.True(Find("Canvas/EventMask").activeSelf);
        Run("wait 4");
        Assert.False(Find("Canvas/EventMask").activeSelf);
        // Body 1 was already owned, so the random pick lands on one of the page's two locked
        // bodies and wears it; the count becomes 2 of 3 and the selection moves to that item.
        int worn = SkinMgr.Instance.GetPlayerModeIndex;
        Assert.Contains(worn, new[] { 2, 3 });
        Assert.True(SkinMgr.Instance.JudgeSkinSwitch(worn, SkinBaseItem.SkinType.PlayBody));
        Assert.Equal("2/3", Group(0).Find("Segmentation(Clone)/Count").GetComponent<Text>().text);
        Assert.True(Group(0).GetChild(worn - 1).Find("Select").gameObject.activeSelf);
        Assert.False(Group(0).GetChild(0).Find("Select").gameObject.activeSelf);
        Assert.NotNull(Engine.Find("Systems/Player/Body_0" + worn + "(Clone)"));

        // With 500 gold the 1500 price can't be paid; the balance, the shortage hint and the
        // unchanged count show that nothing was bought.
        Run("click Canvas/SkinDlg/UnlockBtn Btn_OnRandomBuyClick", "wait 3");
        Assert.Equal(500, CurrencyMgr.Instance.GetGold);
        Assert.Equal("金币不足", Text("Canvas/HintText"));
        Assert.Equal("2/3", Group(0).Find("Segmentation(Clone)/Count").GetComponent<Text>().text);

        // Ownership of the bought body outlasts Restart.
        Restart();
        Assert.True(SkinMgr.Instance.JudgeSkinSwitch(worn, SkinBaseItem.SkinType.PlayBody));
    }

    [Fact]
    public void WearingNeedsOwningAndSwipesMoveThePageAndItsWidget()
    {
        // Body 2 is owned and body 1 is worn, while body 3 stays unowned.
        SkinMgr.Instance.AddSkin(2, SkinBaseItem.SkinType.PlayBody);
        SkinMgr.Instance.SwitchSkin(1, SkinBaseItem.SkinType.PlayBody);
        Open(0);
        // Selecting unowned body 3 changes nothing, while selecting owned body 2 wears it, moves
        // the selection and swaps the show model.
        Group(0).GetChild(2).SendMessage("OnSelectClick");
        Assert.Equal(1, SkinMgr.Instance.GetPlayerModeIndex);
        Group(0).GetChild(1).SendMessage("OnSelectClick");
        Run("wait 0.1");
        Assert.Equal(2, SkinMgr.Instance.GetPlayerModeIndex);
        Assert.True(Group(0).GetChild(1).Find("Select").gameObject.activeSelf);
        Assert.NotNull(Engine.Find("Systems/ShowMode/Main/Body_02(Clone)"));
        // With no gold the random button shows the Short sprite.
        Assert.Equal("RandomBtn_Short", Get<Image>(Dlg + "UnlockBtn/RandomBtn").sprite.name);

        // Dragging to 0.3 makes page 1 current: its dot turns white, and the unlock area offers
        // the video button in place of random buy.
        Run("drag Canvas/SkinDlg/ScrollView 0.3");
        Image[] dots = Find(Dlg + "PageDots").GetComponentsInChildren<Image>();
        Assert.Equal(Color.white, dots[1].color);
        Assert.Equal(Color.gray, dots[0].color);
        Assert.True(Find(Dlg + "UnlockBtn/VedioBtn").activeSelf);
        Assert.False(Find(Dlg + "UnlockBtn/RandomBtn").activeSelf);
        // At 0.6 the box hint shows, and after 1 s the view has snapped to page 2 of the four,
        // whose normalized position is 2/3.
        Run("drag Canvas/SkinDlg/ScrollView 0.6");
        Assert.True(Find(Dlg + "UnlockBtn/BoxHint").activeSelf);
        Run("wait 1");
        Assert.Equal(2f / 3, Get<ScrollRect>(Dlg + "ScrollView").horizontalNormalizedPosition, 2);

        Run("scroll Canvas/SkinDlg/ScrollView 0");
        // Scrolling to 0 moves the render camera to y = -3.
        Assert.Equal(-3, Find(Dlg + "RenderCamera/Camera").transform.localPosition.y, 3);
        Run("click Canvas/SkinDlg GoBackClick");
        Assert.False(Find("Canvas/SkinDlg").activeSelf);
        Assert.Equal("MainWindow_FadeIn", Get<Animation>("Canvas/MainWindow").PlayingClip);
    }

    [Fact]
    public void ABossBodyShowsVideosAgainstItsPayOnceItsLevelIsPassedAndIsOwnedAtThePay()
    {
        // Two videos are recorded before the shop opens.
        TaskMgr.Instance.UpdateTask(TaskMgr.VedioTaskId, 2);
        Open(0);
        Transform boss = Group(3).GetChild(0);
        Assert.False(boss.Find("BossSign").gameObject.activeSelf);
        // Before the boss level is passed, the boss body shows no sign, and dragging to its page
        // shows the boss hint.
        Run("drag Canvas/SkinDlg/ScrollView 1");
        Assert.True(Find(Dlg + "UnlockBtn/BossHint").activeSelf);

        // Passing the level makes the sign show 2 of 3 videos; the dialog is reopened because the
        // sign is read when it is shown.
        GameMgr.Instance.HeightestLevel = 2;
        Run("hide Canvas/SkinDlg", "show Canvas/SkinDlg");
        Assert.True(boss.Find("BossSign").gameObject.activeSelf);
        Assert.Equal("2/3", boss.Find("BossSign/Text").GetComponent<Text>().text);
        // The third video completes the count, so the sign is hidden and body 6 is owned.
        TaskMgr.Instance.UpdateTask(TaskMgr.VedioTaskId);
        Run("hide Canvas/SkinDlg", "show Canvas/SkinDlg");
        Assert.False(boss.Find("BossSign").gameObject.activeSelf);
        Assert.True(SkinMgr.Instance.JudgeSkinSwitch(6, SkinBaseItem.SkinType.PlayBody));
    }
}
