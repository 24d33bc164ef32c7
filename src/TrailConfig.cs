using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拖尾配置表 (Resources/TrailConfig)
/// </summary>
public class TrailConfig : ScriptableObject
{
    public List<TrailInfo> infoList;
}
