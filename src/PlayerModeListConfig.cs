using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色模型列表
/// </summary>
public class PlayerModeListConfig : ScriptableObject
{
    public List<GameObject> modeList;

    /// <summary>
    /// A new instance of the model of that name.
    /// </summary>
    public GameObject GetMode(string name)
    {
        return Instantiate(modeList.Find(go => go.name == name));
    }
}
