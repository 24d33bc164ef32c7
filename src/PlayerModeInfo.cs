/*
 * One serializable body entry; GameScene builds one body model per entry, named after modeName.
 */
using System;

/// <summary>
/// 角色配置
/// </summary>
[Serializable]
public class PlayerModeInfo
{
    public int index;
    public string modeName;
    public SkinBaseItem.GetSkinType getSkinType;
    public int passLevel;
    //Boss解锁需要的视频次数
    public int pay;
}
