/*
 * Holds gun icon sprites and returns the first one whose name matches exactly, or null when none
 * does.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 枪的图标列表
/// </summary>
public class GunIconListConfig : ScriptableObject
{
    public List<Sprite> spriteList;

    public Sprite GetObject(string name)
    {
        return spriteList.Find(sp => sp.name == name);
    }
}
