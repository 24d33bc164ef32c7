/*
 * Serializable description of one skin: its category (body, gun or trail), how it is unlocked, and
 * its id, which also sets its sort order.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SkinBaseItem
{
    /// <summary>
    /// 皮肤类型解锁方式
    /// </summary>
    public enum GetSkinType
    {
        GoldBuy = 1,
        PassLevel = 2,
        Boss = 3,
        Vedio = 10,
        Box = 20
    }
    /// <summary>
    /// 皮肤类型
    /// </summary>
    public enum SkinType
    {
        PlayBody = 1,
        Gun = 2,
        Trailing = 3
    }
    public SkinType skinType;

    public GetSkinType getSkinType;

    /// <summary>
    /// 皮肤Id，排序
    /// </summary>
    public int skinId;
}
