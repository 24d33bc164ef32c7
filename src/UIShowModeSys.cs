/*
 * Singleton that builds the 3D models behind the UI. `Awake` registers `Instance` and caches three
 * skin configs from `Launch`. `Start` fills two stands, one body and one gun per `transformArray`
 * slot, then equips the current skin. The body setter replaces the main model and stores its
 * `AvatarControl`. The gun and trail setters hang fresh copies on that avatar's palms, so a body
 * must exist before either runs. Separate methods build a single loot preview and a standalone
 * suit for trial previews.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShowModeSys : MonoBehaviour
{
    public Transform parentTrans;
    public Transform[] transformArray;
    GunListConfig _gunListConfig;
    PlayerModeListConfig _playerModeListConfig;
    TrailListConfig _trailList;

    /// <summary>
    /// Index i of both lists matches `transformArray[i]`. `ControlGunRotate` uses the same indices.
    /// </summary>
    List<GameObject> playmodeList;
    List<GameObject> gunList;
    public Transform mainModeTras;
    [Header("角色Mode")]
    public GameObject playerMode;
    [Header("枪ModeL")]
    public GameObject gunModeL;
    [Header("枪ModeR")]
    public GameObject gunModeR;

    [Header("Trail_L")]
    public GameObject trail_L;
    [Header("Trail_R")]
    public GameObject trail_R;
    public static UIShowModeSys Instance;
    /// <summary>
    /// Set only by `SetPlayerModeComponent`. The gun, trail, animation and `SetSinComponent` paths
    /// all dereference it.
    /// </summary>
    AvatarControl avatarContor;
    public Transform lootParentTrans;
    public GameObject lootPlayerMode;
    private void Awake()
    {
        // Each `Awake` overwrites `Instance`, so the last one to wake wins.
        Instance = this;
        // `Launch.Instance` and its asset controller must already exist when this `Awake` runs.
        _gunListConfig = Launch.Instance.ScriptableObjectAssetsCtr._gunListConfig;
        _playerModeListConfig = Launch.Instance.ScriptableObjectAssetsCtr._playerModeListConfig;
        _trailList = Launch.Instance.ScriptableObjectAssetsCtr._trailListConfig;
    }

    // Use this for initialization
    void Start()
    {
        CreateShowGameObjectList();
    }

    void CreateShowGameObjectList()
    {
        playmodeList = new List<GameObject>();
        gunList = new List<GameObject>();
        // Both config lists need at least `transformArray.Length` entries. Guns float one unit
        // above each slot and get a `GunMoveAni` added at runtime.
        for (int i = 0; i < transformArray.Length; i++)
        {
            playmodeList.Add(InstantiateGo(_playerModeListConfig.modeList[i], transformArray[i].position));
            GameObject go = InstantiateGo(_gunListConfig.modeList_Gun[i], transformArray[i].position + Vector3.up);
            go.AddComponent<GunMoveAni>();
            gunList.Add(go);
        }
        SkinDataId skinId = SkinMgr.Instance.GetCurSkinDataID;
        // The body goes first because it sets `avatarContor`. Its setter already re-equips gun and
        // trail, so the next two calls rebuild them again, and each call plays the changing
        // animation.
        SetSinComponent(SkinBaseItem.SkinType.PlayBody, skinId.playBodyID);
        SetSinComponent(SkinBaseItem.SkinType.Gun, skinId.gunID);
        SetSinComponent(SkinBaseItem.SkinType.Trailing, skinId.trailingID);
    }

    GameObject InstantiateGo(GameObject obj, Vector3 pos)
    {
        // Parented first, then scale reset and world position overwritten, so the parent's
        // transform affects neither.
        GameObject go = Instantiate(obj, parentTrans);
        go.transform.localScale = Vector3.one;
        go.transform.position = pos;
        go.SetActive(true);
        return go;
    }

    public void ShowStandControl(SkinBaseItem.SkinType _skinType)
    {
        // The body type shows only body stands and the gun type only gun stands. Trailing, or any
        // other value, hides both.
        int num = 0;
        switch (_skinType)
        {
            case SkinBaseItem.SkinType.PlayBody:
                num = 1;
                break;
            case SkinBaseItem.SkinType.Gun:
                num = 2;
                break;
            case SkinBaseItem.SkinType.Trailing:
                num = 0;
                break;
            default:
                break;
        }
        for (int i = 0; i < playmodeList.Count; i++)
        {
            playmodeList[i].SetActive(num == 1);
        }
        for (int i = 0; i < gunList.Count; i++)
        {
            gunList[i].SetActive(num == 2);
        }
        // Skin ids are one-based against zero-based list slots, e.g. `gunID` 3 highlights
        // `gunList[2]`.
        ControlGunRotate(SkinMgr.Instance.GetCurSkinDataID.gunID - 1);
    }

    public void SetSinComponent(SkinBaseItem.SkinType _skinType, int _index)
    {
        if (_skinType == SkinBaseItem.SkinType.PlayBody)
        {
            SetPlayerModeComponent(_index);
        }
        if (_skinType == SkinBaseItem.SkinType.Gun)
        {
            SetGunModeComponent(_index);
        }
        if (_skinType == SkinBaseItem.SkinType.Trailing)
        {
            SetTrailComponent(_index);
        }
        // Plays on the current avatar after any swap, including a body just created.
        avatarContor.PlayAnimation_ChangingRole("ChangingRole");
    }

    public void SetPlayerModeComponent(int index)
    {
        if (playerMode != null)
        {
            // The old body goes first. Gun and trail copies hang from its palms, which is why a
            // new body re-attaches both below.
            Destroy(playerMode);
        }
        int modeIndex = SkinMgr.Instance.GetPlayerModeIndex;
        string modeName = SkinMgr.Instance.GetPlayModeInfo(modeIndex).modeName;
        // The model comes from `SkinMgr`'s current player mode index, looked up by mode name in
        // the config.
        playerMode = _playerModeListConfig.GetMode(modeName);
        playerMode.transform.SetParent(mainModeTras);
        playerMode.transform.localPosition = Vector3.zero;
        AvatarControl avatar = playerMode.GetComponent<AvatarControl>();
        avatarContor = avatar;

        SetGunModeComponent(1);
        SetTrailComponent(1);

    }

    public void SetGunModeComponent(int index)
    {
        if (gunModeL != null)
        {
            Destroy(gunModeL);
        }

        if (gunModeR != null)
        {
            Destroy(gunModeR);
        }
        // The gun comes from `SkinMgr`'s current gun index. Two copies are made, one per hand.
        int modeIndex = SkinMgr.Instance.GetGunModeIndex;
        GunInfo gunInfo = SkinMgr.Instance.GetGunInfo(modeIndex);
        gunModeL = _gunListConfig.GetGunMode(gunInfo.gunName);
        gunModeL.transform.SetParent(avatarContor.palmLNode);
        // The left copy gets an offset and a 180° flip about x. The right copy sits at the palm
        // origin unrotated.
        gunModeL.transform.localPosition = new Vector3(0.14f, 0.124f, 0);
        gunModeL.transform.localRotation = Quaternion.Euler(new Vector3(180, 0, 0));
        gunModeR = _gunListConfig.GetGunMode(gunInfo.gunName);
        gunModeR.transform.SetParent(avatarContor.palmRNode);
        gunModeR.transform.localPosition = Vector3.zero;
        gunModeR.transform.localRotation = Quaternion.identity;
    }

    public void SetTrailComponent(int index)
    {
        if (trail_L != null)
        {
            Destroy(trail_L);
        }
        if (trail_R != null)
        {
            Destroy(trail_R);
        }
        // Trail choice comes from `SkinMgr`'s current trail index. Both copies sit at their palm
        // origin.
        int trailIndex = SkinMgr.Instance.GetTrailIndex;
        TrailInfo trailInfo = SkinMgr.Instance.GetTrailingInfo(trailIndex);
        trail_L = _trailList.GetMode(trailInfo.trailName);
        trail_L.transform.SetParent(avatarContor.palmLNode);
        trail_L.transform.localPosition = Vector3.zero;
        trail_L.transform.localRotation = Quaternion.identity;
        trail_R = _trailList.GetMode(trailInfo.trailName);
        trail_R.transform.SetParent(avatarContor.palmRNode);
        trail_R.transform.localPosition = Vector3.zero;
        trail_R.transform.localRotation = Quaternion.identity;
    }

    public void CreateModeWithLoots(SkinBaseItem.SkinType _skinType, int index)
    {
        // Only one loot preview exists at a time. For types other than body or gun, the old
        // preview is removed and nothing replaces it.
        if (lootPlayerMode != null)
        {
            Destroy(lootPlayerMode);
        }
        string modeName = string.Empty;
        if (_skinType == SkinBaseItem.SkinType.PlayBody)
        {
            modeName = SkinMgr.Instance.GetPlayModeInfo(index).modeName;
            lootPlayerMode = _playerModeListConfig.GetMode(modeName);
            lootPlayerMode.transform.SetParent(lootParentTrans);
            lootPlayerMode.transform.localPosition = Vector3.zero;
            lootPlayerMode.transform.localScale = Vector3.one;
            lootPlayerMode.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        if (_skinType == SkinBaseItem.SkinType.Gun)
        {
            modeName = SkinMgr.Instance.GetGunInfo(index).gunName;
            lootPlayerMode = _gunListConfig.GetGunMode(modeName);
            lootPlayerMode.transform.SetParent(lootParentTrans);
            // Gun previews are scaled up 3× and turned to face the view, unlike body previews,
            // which keep scale 1 and turn 180° about y.
            lootPlayerMode.transform.localPosition = new Vector3(-0.5f, 1, 0);
            lootPlayerMode.transform.localScale = Vector3.one * 3;
            lootPlayerMode.transform.localEulerAngles = new Vector3(-90, 180, 0);
        }
    }

    public void SetSkinMode()
    {
        ShowStandControl(SkinBaseItem.SkinType.PlayBody);
    }

    public void SetGunPanelMode(int gunId)
    {
        // `ShowStandControl` first highlights the equipped gun. The next call then overrides that
        // with `gunId`, also one-based.
        ShowStandControl(SkinBaseItem.SkinType.Gun);
        ControlGunRotate(gunId - 1);
    }

    public void SetSinComponent(SkinBaseItem.SkinType _skinType)
    {
        SkinDataId skinId = SkinMgr.Instance.GetCurSkinDataID;
        // Indexed by the skin type's integer value with slot 0 unused. It relies on body, gun and
        // trail being 1, 2 and 3, e.g. Gun reads `skinId.gunID`.
        int[] ids = { 0, skinId.playBodyID, skinId.gunID, skinId.trailingID };
        SetSinComponent(_skinType, ids[(int)_skinType]);
    }

    /// <summary>
    /// Builds a body wearing the suit's guns and trails in both palms, for the trial preview.
    /// </summary>
    public GameObject CreateBossSuitTrail(SkinDataId dataId, ref AvatarControl avatar)
    {
        // Uses the ids in `dataId`, not `SkinMgr`'s current ones, and leaves `playerMode` and
        // `avatarContor` untouched. The avatar is handed back through the ref parameter.
        GameObject mode = _playerModeListConfig.GetMode(SkinMgr.Instance.GetPlayModeInfo(dataId.playBodyID).modeName);
        avatar = mode.GetComponent<AvatarControl>();
        string gunName = SkinMgr.Instance.GetGunInfo(dataId.gunID).gunName;
        string trailName = SkinMgr.Instance.GetTrailingInfo(dataId.trailingID).trailName;
        foreach (Transform palm in new Transform[] { avatar.palmLNode, avatar.palmRNode })
        {
            // `SetParent(palm, false)` keeps each item's own local offsets, unlike
            // `SetGunModeComponent`, which sets them explicitly.
            _gunListConfig.GetGunMode(gunName).transform.SetParent(palm, false);
            _trailList.GetMode(trailName).transform.SetParent(palm, false);
        }
        return mode;
    }

    public void PlayResultModeAnimation(bool isComplete)
    {
        // Needs `avatarContor`, which `Start` provides through the body setter.
        avatarContor.anim.CrossFade(isComplete ? "Win" : "Lose");
    }

    /// <summary>
    /// Only the gun at `indexId` gets rotate mode. An out-of-range index, such as −1 from id 0,
    /// turns it off for all.
    /// </summary>
    public void ControlGunRotate(int indexId)
    {
        for (int i = 0; i < gunList.Count; i++)
        {
            gunList[i].GetComponent<GunMoveAni>().ChoseRotateMode(indexId == i);
        }
    }
}
