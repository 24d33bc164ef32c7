/*
 * The tests open the gun dialog, read the grid of gun items (pages under ScrollView/Content) and
 * the detail labels under GunPanel, then select, buy and level guns with gold. The results are
 * checked through SkinMgr, CurrencyMgr, task counters in PlayerPrefs and the shown effects. Fire
 * labels read current/highest damage, as the direct GunLevelUp check shows: 25 and 30 read as
 * 25/30.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GunShopTests : GameTest
{
    /// <summary>
    /// The trailing slash lets child names be appended straight onto this path.
    /// </summary>
    private const string Panel = "Canvas/GunDlg/GunPanel/";

    /// <summary>
    /// First picks the page under Content, then the gun within that page.
    /// </summary>
    private static Transform Gun(int page, int index)
    {
        return Find("Canvas/GunDlg/ScrollView/Content").transform.GetChild(page).GetChild(index);
    }

    [Fact]
    public void OpeningBuildsAPageForEachUnlockTypeAndShowsTheWornGun()
    {
        Run("show Canvas/GunDlg", "wait 0.1");
        // Two pages with two matching page dots, and three guns on the first page.
        Assert.Equal(2, Find("Canvas/GunDlg/ScrollView/Content").transform.childCount);
        Assert.Equal(3, Gun(0, 0).parent.childCount);
        Assert.Equal(2, Find("Canvas/GunDlg/PageDots").transform.childCount);
        Assert.True(Gun(0, 0).Find("Select").gameObject.activeSelf);
        Assert.Equal("10/30", Gun(0, 0).Find("FireText").GetComponent<Text>().text);
        Assert.Equal("Gun_02", Gun(0, 1).Find("Icon").GetComponent<Image>().sprite.name);
        Assert.Equal("Grade_Blue", Gun(0, 1).Find("Load").GetComponent<Image>().sprite.name);
        // Gun 2 starts locked: its mask and lock are shown and it has no New badge.
        Assert.True(Gun(0, 1).Find("Mask").gameObject.activeSelf);
        Assert.True(Gun(0, 1).Find("Lock").gameObject.activeSelf);
        Assert.False(Gun(0, 1).Find("New").gameObject.activeSelf);
        Assert.Equal("10/30", Text(Panel + "Fire"));
        Assert.Equal("5", Text(Panel + "ShootSpeed"));
        Assert.True(Find(Panel + "LevelBtn").activeSelf);

        // A locked gun can still be selected. The highlight moves to it and the worn index reads
        // 1, but no buy button shows, only the title naming the level that unlocks it.
        Gun(0, 1).SendMessage("Btn_OnSelectClick");
        Assert.True(Gun(0, 1).Find("Select").gameObject.activeSelf);
        Assert.False(Gun(0, 0).Find("Select").gameObject.activeSelf);
        Assert.Equal("通过第 1 关", Text(Panel + "UnLockTitle"));
        Assert.False(Find(Panel + "BuyBtn").activeSelf);
        Assert.Equal(1, SkinMgr.Instance.GetGunModeIndex);

        // Dragging to page 1 turns that page's dot white and the first dot gray.
        Run("drag Canvas/GunDlg/ScrollView 1");
        Assert.Equal(Color.white, Find("Canvas/GunDlg/PageDots").transform.GetChild(1).GetComponent<Image>().color);
        Assert.Equal(Color.gray, Find("Canvas/GunDlg/PageDots").transform.GetChild(0).GetComponent<Image>().color);
    }

    [Fact]
    public void AnUnlockedGunIsBoughtAndLevelledWithGold()
    {
        // Reaching level 2 unlocks gun 2, so it shows the New badge. Selecting it clears the
        // badge.
        GameMgr.Instance.HeightestLevel = 2;
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, 400);
        Run("show Canvas/GunDlg", "wait 0.1");
        Assert.True(Gun(0, 1).Find("New").gameObject.activeSelf);
        Gun(0, 1).SendMessage("Btn_OnSelectClick");
        Assert.False(Gun(0, 1).Find("New").gameObject.activeSelf);
        Assert.True(Find(Panel + "BuyBtn").activeSelf);
        Assert.Equal("500", Text(Panel + "BuyBtn/Price"));

        // 400 gold is below the 500 price, so the buy fails with the gold hint and the gun is not
        // owned.
        Run("click Canvas/GunDlg/GunPanel Btn_OnBuyClick");
        Assert.Equal("金币不足", Text("Canvas/HintText"));
        Assert.False(SkinMgr.Instance.JudgeSkinSwitch(2, SkinBaseItem.SkinType.Gun));
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, 600);
        // 400 + 600 = 1000 gold, minus the 500 price, leaves 500. The bought gun is worn, shows
        // its buy effect and is attached to the player's right palm.
        Run("click Canvas/GunDlg/GunPanel Btn_OnBuyClick");
        Assert.Equal(500, CurrencyMgr.Instance.GetGold);
        Assert.True(SkinMgr.Instance.JudgeSkinSwitch(2, SkinBaseItem.SkinType.Gun));
        Assert.Equal(2, SkinMgr.Instance.GetGunModeIndex);
        Assert.False(Gun(0, 1).Find("Mask").gameObject.activeSelf);
        Assert.NotNull(Engine.Find(Panel + "Effects/BuyEffect(Clone)"));
        Assert.NotNull(Engine.Find("Systems/Player/Body_01(Clone)/PalmR/Gun_02(Clone)"));
        // Key_Task_5 counts gun purchases and level-ups together: 1 after the buy and 2 after the
        // level-up below.
        Assert.Equal(1, PlayerPrefs.GetInt("Key_Task_5"));
        Assert.True(Find(Panel + "LevelBtn").activeSelf);

        Run("click Canvas/GunDlg/GunPanel Btn_OnLevelUpClick");
        // The level-up costs 100 here (500 to 400) and raises damage to 25/40, shown both on the
        // panel and on the gun item.
        Assert.Equal(400, CurrencyMgr.Instance.GetGold);
        Assert.Equal("25/40", Text(Panel + "Fire"));
        Assert.Equal("25/40", Gun(0, 1).Find("FireText").GetComponent<Text>().text);
        Assert.NotNull(Engine.Find(Panel + "Effects/UpLevelEffect(Clone)"));
        Assert.Equal(2, PlayerPrefs.GetInt("Key_Task_5"));
        Assert.Equal(1, TaskMgr.Instance.GetLevelHint);

        // The level-up is tried with zero gold: the hint shows and the damage stays at 25/40.
        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, -400);
        Run("click Canvas/GunDlg/GunPanel Btn_OnLevelUpClick");
        Assert.Equal("金币不足", Text("Canvas/HintText"));
        Assert.Equal("25/40", Text(Panel + "Fire"));
    }

    [Fact]
    public void TheLevelPriceAndDamageFollowTheLevelUpToTheFullLevel()
    {
        // Raising gun 1 to level 3 directly gives damage 25 of 30, a next-level price of 400, and
        // not full yet.
        SkinMgr.Instance.GunLevelUp(1, 3);
        GunInfoStruct gun = SkinMgr.Instance.GetGunInfoStruct(1);
        Assert.Equal(25, gun.curHurt);
        Assert.Equal(30, gun.heighestHurt);
        Assert.Equal(400, gun.levelPay);
        Assert.False(gun.isFullLevel);

        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, 1000);
        // One level-up from 1000 gold costs 400, leaving 600, and reaches the full level. The full
        // button then replaces the level button.
        Run("show Canvas/GunDlg", "wait 0.1", "click Canvas/GunDlg/GunPanel Btn_OnLevelUpClick");
        Assert.Equal(600, CurrencyMgr.Instance.GetGold);
        Assert.True(SkinMgr.Instance.GetGunInfoStruct(1).isFullLevel);
        Assert.True(Find(Panel + "FullBtn").activeSelf);
        Assert.False(Find(Panel + "LevelBtn").activeSelf);
        // At the full level a further click spends nothing and the damage reads 30/30.
        Run("click Canvas/GunDlg/GunPanel Btn_OnLevelUpClick");
        Assert.Equal(600, CurrencyMgr.Instance.GetGold);
        Assert.Equal("30/30", Text(Panel + "Fire"));
    }
}
