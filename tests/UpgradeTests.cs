/*
 * Levels up the damage stat from the main window and checks the price, the shown percent, the cues
 * for whether gold suffices and that the level outlasts Restart.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
    private const string Row = "Canvas/MainWindow/Damage/";

    [Fact]
    public void LevelUpTakesThePriceRaisesTheStatAndIsRemembered()
    {
        Assert.Equal("+0%", Text(Row + "Percent"));
        Assert.Equal("100", Text(Row + "Price"));
        // The coin mask shows while gold is below the 100 price; after gold is added, the window
        // is reopened so the mask and icon animation are refreshed.
        Assert.True(Find(Row + "CoinMask").activeSelf);
        Assert.Null(Get<Animation>(Row + "Icon").PlayingClip);

        CurrencyMgr.Instance.AddCurrency(CurrencyType.Gold, 150);
        Run("hide Canvas/MainWindow", "show Canvas/MainWindow");
        Assert.False(Find(Row + "CoinMask").activeSelf);
        Assert.Equal("Upgrade_Animation_Fire", Get<Animation>(Row + "Icon").PlayingClip);

        // Paying 100 of 150 leaves 50, adds 5 percent and raises the price to 200, so the mask
        // returns and only this row changes.
        Run("click Canvas/MainWindow/Damage LevelUpClick");
        Assert.Equal(50, CurrencyMgr.Instance.GetGold);
        Assert.Equal("+5%", Text(Row + "Percent"));
        Assert.Equal("200", Text(Row + "Price"));
        Assert.True(Find(Row + "CoinMask").activeSelf);
        Assert.Equal("up_grade_icon_ani", Get<Animation>(Row + "UpGrade").PlayingClip);
        Assert.NotNull(Engine.Find("Systems/Player/UpGradeEffect(Clone)"));
        Assert.Equal("+0%", Text("Canvas/MainWindow/ShootSpeed/Percent"));

        // A second click with 50 gold against 200 changes nothing and shows the shortage hint.
        Run("click Canvas/MainWindow/Damage LevelUpClick");
        Assert.Equal(50, CurrencyMgr.Instance.GetGold);
        Assert.Equal("+5%", Text(Row + "Percent"));
        Assert.Equal("金币不足", Text("Canvas/HintText"));

        Restart();
        // The damage level survives Restart, and the other rows stay at +0%.
        Assert.Equal("+5%", Text(Row + "Percent"));
        Assert.Equal("+0%", Text("Canvas/MainWindow/CoinMultiplier/Percent"));
    }
}
