/*
 * One tile in the skin shop. InitData fills it from a SkinItemGroup with an unlock method,
 * category and id, caches the three config lists, and shows either a 2D trail icon or a 3D model.
 * Refresh then rebuilds every visual state from SkinMgr: the lock mask, the background frame, the
 * equipped marker and, for Boss skins, the video progress, unlocking the skin once the count is
 * met. Enabled tiles listen on OnChangeSkinRefreshAction, so a change made anywhere redraws all of
 * them. OnSelectClick equips an owned skin and broadcasts that refresh, and RandomItem flashes the
 * random frame during the group's lottery.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Icon图标的上级
/// </summary>
public class SkinItem : MonoBehaviour
{
    /// <summary>
    /// 对应的ID
    /// </summary>
    public int indexID;
    /// <summary>
    /// 解锁方式
    /// </summary>
    public SkinBaseItem.GetSkinType itemGetType;
    /// <summary>
    /// 类型
    /// </summary>
    public SkinBaseItem.SkinType itemSkinType;
    /// <summary>
    /// 显示的粒子喷射图片,
    /// </summary>
    public GameObject iconGo;
    /// <summary>
    /// 背景的图片，
    /// </summary>
    public Image bgImage;
    /// <summary>
    /// Back reference assigned by SkinItemGroup.CreateItem right after it calls InitData.
    /// </summary>
    public SkinItemGroup _skinItemGroup;
    /// <summary>
    /// 不同状态的Bg素材
    /// </summary>
    [Header("选择bg图片")]
    public Sprite[] bgSprite;

    /// <summary>
    /// 选中的图片
    /// </summary>
    [Header("选中图标")]
    public GameObject selectGo;
    /// <summary>
    /// 随机选中的图标
    /// </summary>
    [Header("随机框框")]
    public GameObject randomGo;
    /// <summary>
    /// 蒙版
    /// </summary>
    [Header("蒙版")]
    public GameObject maskGo;
    /// <summary>
    /// 角色拖尾展示
    /// </summary>
    [Header("mode")]
    public GameObject modeGo;
    /// <summary>
    /// Boss解锁条件标志
    /// </summary>
    [Header("Boss解锁标志")]
    public GameObject bossSignGo;
    //boss解锁条件文本
    public Text mesText;
    /// <summary>
    /// 皮肤颜色列表
    /// </summary>
    [Header("材质颜色列表")]
    public Color[] colorArray;

    //private
    private TrailIconListConfig _trailIconListConfig;
    /// <summary>
    /// The body and gun model lists are cached by InitData together with the trail icon list and
    /// are read by CreateMode. They are null until InitData runs.
    /// </summary>
    private PlayerModeListConfig _playerModeListConfig;
    private GunListConfig _gunListConfig;
    //人物临时模型
    private GameObject modePrefab;

    /// <summary>
    /// Only tiles that are enabled stay subscribed, so only visible tiles follow skin changes. The
    /// immediate Refresh catches up on any change made while this tile was hidden.
    /// </summary>
    private void OnEnable()
    {
        ActionMgr.Instance.OnChangeSkinRefreshAction += Refresh;
        Refresh();
    }

    private void OnDisable()
    {
        // Unsubscribing stops a disabled or destroyed tile from being called by later broadcasts.
        ActionMgr.Instance.OnChangeSkinRefreshAction -= Refresh;
    }

    public void InitData(SkinBaseItem.GetSkinType gt, SkinBaseItem.SkinType st, int index)
    {
        // The configs have to be cached before the branches below, because the trail icon lookup
        // and CreateMode both read them.
        _trailIconListConfig = Launch.Instance.ScriptableObjectAssetsCtr._trailIconListConfig;
        _playerModeListConfig = Launch.Instance.ScriptableObjectAssetsCtr._playerModeListConfig;
        _gunListConfig = Launch.Instance.ScriptableObjectAssetsCtr._gunListConfig;
        itemGetType = gt;
        itemSkinType = st;
        indexID = index;
        //拖尾展示
        if (itemSkinType == SkinBaseItem.SkinType.Trailing)
        {
            iconGo.SetActive(true);
            // The sprite is found by the trail's name taken from SkinMgr. SetNativeSize then sizes
            // the icon to that sprite's own pixel size.
            iconGo.GetComponent<Image>().sprite = _trailIconListConfig.GetSprite(SkinMgr.Instance.GetTrailingInfo(indexID).trailName);
            iconGo.GetComponent<Image>().SetNativeSize();
            //隐藏角色部分特效
            modeGo.SetActive(false);
        }
        else
        {
            iconGo.SetActive(false);
            modeGo.SetActive(true);
        }
        //条件展示
        if (modeGo.activeSelf)
        {
            // Only body and gun items reach this call, because the trail branch has already
            // deactivated modeGo.
            CreateMode(itemSkinType);
        }
        //boss解锁条件文字
        bossSignGo.SetActive(false);
        // The boss sign is hidden just above, so Refresh shows it again only while the Boss unlock
        // conditions still hold.
        Refresh();
    }

    //设置角色3D展示
    private void CreateMode(SkinBaseItem.SkinType modeSkinType)
    {
        //先删除原有的
        if (modePrefab != null)
        {
            // Any earlier model is destroyed first, so calling InitData again does not stack
            // models under modeGo.
            Destroy(modePrefab.gameObject);
        }
        if (modeSkinType == SkinBaseItem.SkinType.PlayBody)
        {
            // For a body skin, the model is parented at unit scale at the origin, and its material
            // shows whether the body is owned.
            modePrefab = _playerModeListConfig.GetMode(SkinMgr.Instance.GetPlayModeInfo(indexID).modeName);
            modePrefab.transform.SetParent(modeGo.transform);
            modePrefab.transform.localScale = Vector3.one;
            modePrefab.transform.localPosition = Vector3.zero;
            modePrefab.GetComponent<AvatarControl>().MaterialControl(SkinMgr.Instance.JudgeSkinSwitch(indexID, itemSkinType));
        }
        if (modeSkinType == SkinBaseItem.SkinType.Gun)
        {
            // A gun is scaled up three times and placed with a fixed offset and rotation. No
            // ownership tint is applied to it.
            modePrefab = _gunListConfig.GetGunMode(SkinMgr.Instance.GetGunInfo(indexID).gunName);
            modePrefab.transform.SetParent(modeGo.transform);
            modePrefab.transform.localScale = Vector3.one * 3;
            modePrefab.transform.localPosition = new Vector3(-0.35f, 0.7f, 0);
            modePrefab.transform.localEulerAngles = new Vector3(-90, 180, 0);
        }
    }

    /// <summary>
    /// 选择角色点击
    /// </summary>
    public void OnSelectClick()
    {
        // Clicking the body or trail that is already equipped does nothing. Guns have no such
        // early return and go straight on to the ownership check.
        if (itemSkinType == SkinBaseItem.SkinType.PlayBody)
        {
            if (indexID == SkinMgr.Instance.GetPlayerModeIndex)
            {
                return;
            }
        }
        if (itemSkinType == SkinBaseItem.SkinType.Trailing)
        {
            if (indexID == SkinMgr.Instance.GetTrailIndex)
            {
                return;
            }
        }
        // Only owned skins can be equipped. SwitchSkin records the choice, both display systems
        // apply the category, and the broadcast redraws every enabled tile, which moves the
        // selected frame.
        if (SkinMgr.Instance.JudgeSkinSwitch(indexID, itemSkinType))
        {
            //切换皮肤
            SkinMgr.Instance.SwitchSkin(indexID, itemSkinType);
            SkinSys.Instance.SetSinComponent(itemSkinType);
            UIShowModeSys.Instance.SetSinComponent(itemSkinType);
            ActionMgr.Instance.OnChangeSkinRefreshAction();
            SoundSys.Instance.PlaySoundByType(SoundType.Button);
        }
        else
        {
            // A locked skin only logs an error here; its mask already shows it as locked.
            Debugger.LogError("你尚未拥有..........");
        }
    }

    /// <summary>
    /// Applies this item's category to the two display systems and broadcasts a refresh, without
    /// the ownership check or the sound used by OnSelectClick. The group's lottery calls it right
    /// after AddSkin.
    /// </summary>
    public void RandomSelect()
    {
        //切换皮肤
        SkinSys.Instance.SetSinComponent(itemSkinType);
        UIShowModeSys.Instance.SetSinComponent(itemSkinType);
        ActionMgr.Instance.OnChangeSkinRefreshAction();
    }

    //设置Icon颜色
    private void SetIconColor(string colorStr)
    {
        // Parses an HTML colour string such as "#FF8800" and tints this object's own Image, not
        // bgImage.
        Color color;
        ColorUtility.TryParseHtmlString(colorStr, out color);
        GetComponent<Image>().color = color;
    }
    //设置背景框
    private void SetBgIcon(int id)
    {
        // Refresh uses index 0 for locked, 1 for owned and 2 for the equipped item, so bgSprite
        // needs at least three entries.
        bgImage.sprite = bgSprite[id];
    }

    private void Refresh()
    {
        // Ownership is read once here and drives both the lock mask and the body model's tint.
        bool isHave = SkinMgr.Instance.JudgeSkinSwitch(indexID, itemSkinType);
        //设置人物模型
        if (itemSkinType == SkinBaseItem.SkinType.PlayBody)
        {
            if (modePrefab != null)
            {
                //设置皮肤颜色
                modePrefab.GetComponent<AvatarControl>().MaterialControl(isHave);
            }
        }
        //遮挡
        maskGo.SetActive(!isHave);
        //蒙版和背景框
        SetBgIcon(SkinMgr.Instance.JudgeSkinSwitch(indexID, itemSkinType) ? 1 : 0);
        //选中
        selectGo.SetActive(false);
        //随机选中
        randomGo.SetActive(false);
        // The equipped id for this item's category decides whether the item is selected. A match
        // overrides the owned frame with index 2 and shows selectGo.
        SkinDataId curDataID = SkinMgr.Instance.GetCurSkinDataID;
        switch (itemSkinType)
        {
            case SkinBaseItem.SkinType.PlayBody:
                if (indexID == curDataID.playBodyID)
                {
                    SetBgIcon(2);
                    selectGo.SetActive(true);
                }
                break;
            case SkinBaseItem.SkinType.Gun:
                if (indexID == curDataID.gunID)
                {
                    SetBgIcon(2);
                    selectGo.SetActive(true);
                }
                break;
            case SkinBaseItem.SkinType.Trailing:
                if (indexID == curDataID.trailingID)
                {
                    SetBgIcon(2);
                    selectGo.SetActive(true);
                }
                break;
            default:
                break;
        }
        //boss条件要特殊显示
        if (itemGetType == SkinBaseItem.GetSkinType.Boss)
        {
            PlayerModeInfo tempPlayInfo = SkinMgr.Instance.GetPlayModeInfo(indexID);
            TrailInfo tempTrailInfo = SkinMgr.Instance.GetTrailingInfo(indexID);
            if (itemSkinType == SkinBaseItem.SkinType.PlayBody)
            {
                // A Boss body becomes eligible once the highest level is above passLevel, and it
                // then needs the video count to reach pay. Example: with passLevel 10, highest
                // level 12, pay 5 and 3 videos, the sign shows "3/5". At 5 videos the sign hides
                // and the skin is added if it is not yet owned.
                if (tempPlayInfo.passLevel < GameMgr.Instance.HeightestLevel)
                {
                    if (TaskMgr.Instance.GetVedioNumber < tempPlayInfo.pay)
                    {
                        bossSignGo.SetActive(true);
                        mesText.text = TaskMgr.Instance.GetVedioNumber + "/" + tempPlayInfo.pay;
                    }
                    else
                    {
                        bossSignGo.SetActive(false);
                        if (!SkinMgr.Instance.JudgeSkinSwitch(indexID, itemSkinType))
                        {
                            SkinMgr.Instance.AddSkin(indexID, itemSkinType);
                        }
                    }
                }
            }
            // Trail Boss skins follow the same rule using the trail's passLevel and pay. Gun items
            // of the Boss type get no sign.
            if (itemSkinType == SkinBaseItem.SkinType.Trailing)
            {
                if (tempTrailInfo.passLevel < GameMgr.Instance.HeightestLevel)
                {
                    if (TaskMgr.Instance.GetVedioNumber < tempTrailInfo.pay)
                    {
                        bossSignGo.SetActive(true);
                        mesText.text = TaskMgr.Instance.GetVedioNumber + "/" + tempTrailInfo.pay;
                    }
                    else
                    {
                        bossSignGo.SetActive(false);
                        if (!SkinMgr.Instance.JudgeSkinSwitch(indexID, itemSkinType))
                        {
                            SkinMgr.Instance.AddSkin(indexID, itemSkinType);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The group's lottery calls this once per step. The frame stays lit for intervalTime seconds,
    /// the same delay the group waits between steps, so only one tile is lit at a time.
    /// </summary>
    public void RandomItem(float intervalTime)
    {
        //粒子的播放
        StartCoroutine(RandomGoCorotinue(intervalTime));
    }

    IEnumerator RandomGoCorotinue(float interval)
    {
        randomGo.SetActive(true);
        yield return new WaitForSeconds(interval);
        randomGo.SetActive(false);
    }

}
