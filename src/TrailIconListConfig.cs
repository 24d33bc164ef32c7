/*
 * Holds sprites and finds one by name; Find gives null when none matches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拖尾图标列表
/// </summary>
public class TrailIconListConfig : ScriptableObject
{
    public List<Sprite> spriteList;

    public Sprite GetSprite(string name)
    {
        return spriteList.Find(sp => sp.name == name);
    }
}
