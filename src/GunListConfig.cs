using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 枪的模型列表
/// </summary>
public class GunListConfig : ScriptableObject
{
    public List<GameObject> modeList_Gun;

    /// <summary>
    /// A new instance of the model of that name.
    /// </summary>
    public GameObject GetGunMode(string name)
    {
        return Instantiate(modeList_Gun.Find(go => go.name == name));
    }
}
