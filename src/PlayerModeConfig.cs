using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色配置表 (Resources/PlayerModeConfig)
/// </summary>
public class PlayerModeConfig : ScriptableObject
{
    public List<PlayerModeInfo> infoList;
}
