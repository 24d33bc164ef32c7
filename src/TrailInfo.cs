/*
 * Serializable record of one trail and the terms for getting it.
 */
using System;

/// <summary>
/// 拖尾配置
/// </summary>
[Serializable]
public class TrailInfo
{
    public int index;
    public string trailName;
    public SkinBaseItem.GetSkinType getSkinType;
    public int passLevel;
    public int pay;
}
