using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 枪的配置表 (Resources/GunConfig)
/// </summary>
public class GunConfig : ScriptableObject
{
    public List<GunInfo> infoList;

    /// <summary>
    /// id is 1-based.
    /// </summary>
    public GunInfo GetInfo(int id)
    {
        return infoList[id - 1];
    }
}
