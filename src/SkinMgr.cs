/*
 * Config lookups go through the assets held by Launch.Instance, while ownership and choices live
 * in PlayerPrefs: a comma-joined id list per owned SkinType key, one worn id per type, a level per
 * gun id, and id lists for inspected and newly unlocked guns. Reads go back to PlayerPrefs every
 * time, so a write is seen by the next read. A boss suit set by OnTrailBossSuit is held only in
 * memory and overrides every worn-id getter until ReturnSkinDataId clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 皮肤管理: the skins owned and worn, the guns' levels, kept in PlayerPrefs. Ids are 1-based, and
/// id 1 of each type is owned and worn on a fresh start.
/// </summary>
public class SkinMgr
{
    private static SkinMgr _instance;
    public static SkinMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SkinMgr();
            }
            return _instance;
        }
    }

    private readonly string Key_OwnSkin = "Key_OwnSkin_";
    private readonly string Key_CurSkin = "Key_CurSkin_";
    private readonly string Key_GunLevel = "Key_GunLevel_";
    private readonly string Key_InspectGun = "Key_InspectGun";
    private readonly string Key_NewUnlock = "Key_NewUnlock";

    //Boss套装试用, worn for one run without being owned
    private SkinDataId trailDataId;

    private ScriptableObjectAssetsCtr Assets
    {
        // Launch.Instance stays null until Launch's Awake runs, so no config lookup works before
        // then.
        get { return Launch.Instance.ScriptableObjectAssetsCtr; }
    }

    public int GetModeCount(SkinBaseItem.SkinType type)
    {
        switch (type)
        {
            case SkinBaseItem.SkinType.PlayBody:
                return Assets.playerModeConfig.infoList.Count;
            case SkinBaseItem.SkinType.Gun:
                return Assets.gunConfig.infoList.Count;
            default:
                // Trailing, and any other SkinType value, falls to this branch.
                return Assets.trailConfig.infoList.Count;
        }
    }

    public GunInfo GetGunInfo(int id)
    {
        return Assets.gunConfig.GetInfo(id);
    }

    public PlayerModeInfo GetPlayModeInfo(int id)
    {
        // Id 1 is element 0; id 0 or an id past the list's count throws.
        return Assets.playerModeConfig.infoList[id - 1];
    }

    public TrailInfo GetTrailingInfo(int id)
    {
        return Assets.trailConfig.infoList[id - 1];
    }

    public GunInfoStruct GetGunInfoStruct(int id)
    {
        GunInfo info = GetGunInfo(id);
        int level = PlayerPrefs.GetInt(Key_GunLevel + id, 1);
        GunInfoStruct stru = new GunInfoStruct();
        // Example: hurt 10 and hurtAdd 2 at level 3 give 10 + 2 * 2 = 14; with maxLevel 5 the
        // highest is 10 + 2 * 4 = 18. levelPay grows the same way from the current level.
        stru.curHurt = info.hurt + info.hurtAdd * (level - 1);
        stru.heighestHurt = info.hurt + info.hurtAdd * (info.maxLevel - 1);
        stru.shootSpeed = info.shootSpeed;
        stru.levelPay = info.levelPay + info.levelPayAdd * (level - 1);
        stru.payNumber = info.pay;
        stru.passLevel = info.passLevel;
        // GunLevelUp adds with no cap, and >= keeps a level above maxLevel counted as full.
        stru.isFullLevel = level >= info.maxLevel;
        return stru;
    }

    public void GunLevelUp(int id, int number)
    {
        PlayerPrefs.SetInt(Key_GunLevel + id, PlayerPrefs.GetInt(Key_GunLevel + id, 1) + number);
    }

    /// <summary>
    /// The worn skins: the boss suit while it is on trial, else the saved choice.
    /// </summary>
    public SkinDataId GetCurSkinDataID
    {
        get
        {
            if (trailDataId != null)
            {
                return trailDataId;
            }
            // A new SkinDataId is built on each read, and each of the three index getters below
            // builds it anew, going back to PlayerPrefs.
            return new SkinDataId(GetWornId(SkinBaseItem.SkinType.PlayBody), GetWornId(SkinBaseItem.SkinType.Gun), GetWornId(SkinBaseItem.SkinType.Trailing));
        }
    }

    public int GetPlayerModeIndex
    {
        get { return GetCurSkinDataID.playBodyID; }
    }

    public int GetGunModeIndex
    {
        get { return GetCurSkinDataID.gunID; }
    }

    public int GetTrailIndex
    {
        get { return GetCurSkinDataID.trailingID; }
    }

    private int GetWornId(SkinBaseItem.SkinType type)
    {
        return PlayerPrefs.GetInt(Key_CurSkin + type, 1);
    }

    /// <summary>
    /// 是否拥有
    /// </summary>
    public bool JudgeSkinSwitch(int id, SkinBaseItem.SkinType type)
    {
        // The default "1" makes id 1 owned while nothing is saved; AddId starts from the same
        // default, so id 1 stays in the saved list.
        return GetIdList(Key_OwnSkin + type, "1").Contains(id);
    }

    /// <summary>
    /// Owns the skin and wears it.
    /// </summary>
    public void AddSkin(int id, SkinBaseItem.SkinType type)
    {
        AddId(Key_OwnSkin + type, "1", id);
        // Ownership is saved before the worn id is switched.
        SwitchSkin(id, type);
    }

    public void SwitchSkin(int id, SkinBaseItem.SkinType type)
    {
        PlayerPrefs.SetInt(Key_CurSkin + type, id);
    }

    /// <summary>
    /// Records that the gun was looked at.
    /// </summary>
    public void InspectGun(int id)
    {
        AddId(Key_InspectGun, "", id);
    }

    /// <summary>
    /// True once InspectGun has recorded the gun.
    /// </summary>
    public bool isNotInspect(int id)
    {
        // The empty default means no gun counts as inspected until InspectGun runs.
        return GetIdList(Key_InspectGun, "").Contains(id);
    }

    /// <summary>
    /// 记录新解锁的枪
    /// </summary>
    public void AddNewUnlock(int id)
    {
        AddId(Key_NewUnlock, "", id);
    }

    public List<int> GetNotUnlockPlayMode(SkinBaseItem.GetSkinType getType)
    {
        List<int> list = new List<int>();
        foreach (PlayerModeInfo info in Assets.playerModeConfig.infoList)
        {
            // Ids come from each info's index field, not from its place in the list.
            if (info.getSkinType == getType && !JudgeSkinSwitch(info.index, SkinBaseItem.SkinType.PlayBody))
            {
                list.Add(info.index);
            }
        }
        return list;
    }

    public List<int> GetNotUnlockTrailing(SkinBaseItem.GetSkinType getType)
    {
        List<int> list = new List<int>();
        foreach (TrailInfo info in Assets.trailConfig.infoList)
        {
            if (info.getSkinType == getType && !JudgeSkinSwitch(info.index, SkinBaseItem.SkinType.Trailing))
            {
                list.Add(info.index);
            }
        }
        return list;
    }

    /// <summary>
    /// Wears the boss suit for the next run without owning it.
    /// </summary>
    public void OnTrailBossSuit(SkinDataId dataId)
    {
        trailDataId = dataId;
    }

    /// <summary>
    /// Ends the trial: back to the saved choice.
    /// </summary>
    public void ReturnSkinDataId()
    {
        trailDataId = null;
    }

    private List<int> GetIdList(string key, string defaultIds)
    {
        List<int> list = new List<int>();
        // Example: "1,3" gives [1, 3]; empty pieces from "" or ",," are dropped, and a piece that
        // is not a number makes int.Parse throw.
        foreach (string id in PlayerPrefs.GetString(key, defaultIds).Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            list.Add(int.Parse(id));
        }
        return list;
    }

    private void AddId(string key, string defaultIds, int id)
    {
        List<int> list = GetIdList(key, defaultIds);
        if (!list.Contains(id))
        {
            list.Add(id);
        }
        // Ids keep the order they were added: "1,3" plus 2 saves "1,3,2"; a duplicate rewrites the
        // same string.
        PlayerPrefs.SetString(key, string.Join(",", list));
    }
}
