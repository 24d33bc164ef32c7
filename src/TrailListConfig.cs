using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拖尾模型列表
/// </summary>
public class TrailListConfig : ScriptableObject
{
    public List<GameObject> modeList;

    /// <summary>
    /// A new instance of the trail of that name.
    /// </summary>
    public GameObject GetMode(string name)
    {
        return Instantiate(modeList.Find(go => go.name == name));
    }
}
