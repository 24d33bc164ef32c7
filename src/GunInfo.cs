/*
 * One serializable gun entry from GunConfig's infoList. GameScene names the gun's object and icon
 * after gunName, so lookups match by that name.
 */
using System;

/// <summary>
/// 枪的配置
/// </summary>
[Serializable]
public class GunInfo
{
    public int index;
    public string gunName;
    public SkinBaseItem.GetSkinType getSkinType;
    public GunGradeType gradeType;
    //通过第几关解锁
    public int passLevel;
    //购买价格
    public int pay;
    //1级火力，每级增加的火力
    public int hurt;
    public int hurtAdd;
    public int maxLevel;
    public float shootSpeed;
    //1级升级价格，每级增加的价格
    public int levelPay;
    public int levelPayAdd;
}
