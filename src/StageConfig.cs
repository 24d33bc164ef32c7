using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡配置表 (Resources/StageConfig)
/// </summary>
public class StageConfig : ScriptableObject
{
    public List<StageInfo> infoList;

    /// <summary>
    /// index is 0-based; levels past the table replay its last stage.
    /// </summary>
    public StageInfo GetInfo(int index)
    {
        return infoList[Mathf.Min(index, infoList.Count - 1)];
    }
}
